namespace DraneDex.Resources.Common.Revit.SharedParameters {
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и т.д.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class AdskEngeneeringOptionalGuids {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal AdskEngeneeringOptionalGuids() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("DraneDex.Resources.Common.Revit.SharedParameters.AdskEngeneeringOptionalGu" +
                            "ids", typeof(AdskEngeneeringOptionalGuids).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Перезаписывает свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класса ресурса со строгой типизацией.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на 13bb5b8d-a640-4a76-92a6-7ab4cbc42c30.
        /// </summary>
        public static string ADSK_Diameter_условный {
            get {
                return ResourceManager.GetString("ADSK_Diameter_условный", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на f5325278-72fb-4cc3-a7a4-eaf8d55cf9ca.
        /// </summary>
        public static string ADSK_Number_of_Partitions_of_CableTrays {
            get {
                return ResourceManager.GetString("ADSK_Number_of_Partitions_of_CableTrays", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на 5ed4f034-be31-4e48-a955-2b6ca834c650.
        /// </summary>
        public static string ADSK_Number_of_светильников {
            get {
                return ResourceManager.GetString("ADSK_Number_of_светильников", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на 05cf6d7c-cbc4-415d-a19d-fcd993e9b201.
        /// </summary>
        public static string ADSK_PartNr_of_CableTray {
            get {
                return ResourceManager.GetString("ADSK_PartNr_of_CableTray", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на 5c47d90f-e9cc-4a8c-83ae-879e3175c12e.
        /// </summary>
        public static string ADSK_PartNr_of_Cover_of_CableTray {
            get {
                return ResourceManager.GetString("ADSK_PartNr_of_Cover_of_CableTray", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на 1b055e9b-daaa-46bc-9a5e-f5425b337db9.
        /// </summary>
        public static string ADSK_PartNr_of_Partition_of_CableTray {
            get {
                return ResourceManager.GetString("ADSK_PartNr_of_Partition_of_CableTray", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на 0111e593-2e35-4775-885c-084e6396233d.
        /// </summary>
        public static string ADSK_Slope {
            get {
                return ResourceManager.GetString("ADSK_Slope", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на 9f267d26-d51e-11e1-9d68-f66f4824019b.
        /// </summary>
        public static string ADSK_Вытяжка_от_МО {
            get {
                return ResourceManager.GetString("ADSK_Вытяжка_от_МО", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на 7f9039ae-72b9-4ff3-86ce-4f1853953dbd.
        /// </summary>
        public static string ADSK_Категория_и_группа_взрывоопасной {
            get {
                return ResourceManager.GetString("ADSK_Категория_и_группа_взрывоопасной", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на cfb481db-0644-4b24-9861-a1f8cfdf9da0.
        /// </summary>
        public static string ADSK_Класс_взрывоопасной_зоны {
            get {
                return ResourceManager.GetString("ADSK_Класс_взрывоопасной_зоны", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на 47d16269-d36b-4ddf-9046-772400fd250d.
        /// </summary>
        public static string ADSK_Класс_пожароопасной_зоны {
            get {
                return ResourceManager.GetString("ADSK_Класс_пожароопасной_зоны", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на 9f267d24-d51e-11e1-9d68-f66f4824019b.
        /// </summary>
        public static string ADSK_Компенсация_вытяжки_от_МО {
            get {
                return ResourceManager.GetString("ADSK_Компенсация_вытяжки_от_МО", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на 225c864a-86f4-4a26-9f30-4dc3b8e6c571.
        /// </summary>
        public static string ADSK_КПД {
            get {
                return ResourceManager.GetString("ADSK_КПД", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на 49f23c43-6414-4e7f-8321-3fab02f81ba3.
        /// </summary>
        public static string ADSK_Кратность_пускового_тока {
            get {
                return ResourceManager.GetString("ADSK_Кратность_пускового_тока", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на e843b0fa-e43d-4d2b-b2d1-02ba548a4e30.
        /// </summary>
        public static string ADSK_Наименование_вытяжной_системы {
            get {
                return ResourceManager.GetString("ADSK_Наименование_вытяжной_системы", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на 2f13b70c-a77a-4e68-977d-bf14104a5feb.
        /// </summary>
        public static string ADSK_Наименование_вытяжной_системы_от_МО {
            get {
                return ResourceManager.GetString("ADSK_Наименование_вытяжной_системы_от_МО", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на dbaacc52-f019-4bf2-bcc4-a028011d6fe2.
        /// </summary>
        public static string ADSK_Наименование_приточной_системы {
            get {
                return ResourceManager.GetString("ADSK_Наименование_приточной_системы", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на df183020-616e-414e-a062-c3d4ce1d60f8.
        /// </summary>
        public static string ADSK_Наименование_системы_компенсации_МО {
            get {
                return ResourceManager.GetString("ADSK_Наименование_системы_компенсации_МО", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на ecab4385-71f8-45c4-aad2-903fe1bf2d7f.
        /// </summary>
        public static string ADSK_Номер_стояка {
            get {
                return ResourceManager.GetString("ADSK_Номер_стояка", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на b788c003-9b21-4c49-ab87-7a16e860585b.
        /// </summary>
        public static string ADSK_Нормируемая_освещенность {
            get {
                return ResourceManager.GetString("ADSK_Нормируемая_освещенность", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на d10c6fc5-c3fc-444d-a23c-dc40958cf656.
        /// </summary>
        public static string ADSK_Перегородка_лотка {
            get {
                return ResourceManager.GetString("ADSK_Перегородка_лотка", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на 55b12ac4-f3fd-433a-a181-c235ded5faa0.
        /// </summary>
        public static string ADSK_Позиция_на_схеме {
            get {
                return ResourceManager.GetString("ADSK_Позиция_на_схеме", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на d3b7a89f-b584-4162-a39d-113007951e58.
        /// </summary>
        public static string ADSK_ПозицияКомплект {
            get {
                return ResourceManager.GetString("ADSK_ПозицияКомплект", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на c533a3bd-6537-4416-842b-5b344670c719.
        /// </summary>
        public static string ADSK_Потеря_давления_воздуха_в_нагревателе {
            get {
                return ResourceManager.GetString("ADSK_Потеря_давления_воздуха_в_нагревателе", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на 2915768a-8f25-4624-98a6-e4f72216b92c.
        /// </summary>
        public static string ADSK_Потеря_давления_воздуха_в_охладителе {
            get {
                return ResourceManager.GetString("ADSK_Потеря_давления_воздуха_в_охладителе", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на 9f267d25-d51e-11e1-9d68-f66f4824019b.
        /// </summary>
        public static string ADSK_Приток_к_МО {
            get {
                return ResourceManager.GetString("ADSK_Приток_к_МО", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на 96e95e6e-540b-43f6-8ec5-3f30e5b08112.
        /// </summary>
        public static string ADSK_Пусковой_ток {
            get {
                return ResourceManager.GetString("ADSK_Пусковой_ток", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на 9f267d23-d51e-11e1-9d68-f66f4824019b.
        /// </summary>
        public static string ADSK_Расчетная_вытяжка {
            get {
                return ResourceManager.GetString("ADSK_Расчетная_вытяжка", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на 9f267d1d-d51e-11e1-9d68-f66f4824019b.
        /// </summary>
        public static string ADSK_Расчетное_Number_of_людей_с_временным_пребыванием {
            get {
                return ResourceManager.GetString("ADSK_Расчетное_Number_of_людей_с_временным_пребыванием", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на 9f267d1c-d51e-11e1-9d68-f66f4824019b.
        /// </summary>
        public static string ADSK_Расчетное_Number_of_людей_с_постоянным_пребыванием {
            get {
                return ResourceManager.GetString("ADSK_Расчетное_Number_of_людей_с_постоянным_пребыванием", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на 9f267d21-d51e-11e1-9d68-f66f4824019b.
        /// </summary>
        public static string ADSK_Расчетный_приток {
            get {
                return ResourceManager.GetString("ADSK_Расчетный_приток", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на 47cf6d9a-dc3a-49d5-be14-18e9812e83b3.
        /// </summary>
        public static string ADSK_Сопротивление_воздушного_фильтра {
            get {
                return ResourceManager.GetString("ADSK_Сопротивление_воздушного_фильтра", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на 9f267d27-d51e-11e1-9d68-f66f4824019b.
        /// </summary>
        public static string ADSK_Температура_в_помещении {
            get {
                return ResourceManager.GetString("ADSK_Температура_в_помещении", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на 9f267d20-d51e-11e1-9d68-f66f4824019b.
        /// </summary>
        public static string ADSK_Температура_воздуха_на_входе_в_нагреватель {
            get {
                return ResourceManager.GetString("ADSK_Температура_воздуха_на_входе_в_нагреватель", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на 9f267d1f-d51e-11e1-9d68-f66f4824019b.
        /// </summary>
        public static string ADSK_Температура_воздуха_на_входе_в_охладитель {
            get {
                return ResourceManager.GetString("ADSK_Температура_воздуха_на_входе_в_охладитель", resourceCulture);
            }
        }
        
        public static string ADSK_Температура_воздуха_на_выходе_из_нагревателя {
            get {
                return ResourceManager.GetString("ADSK_Температура_воздуха_на_выходе_из_нагревателя", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на 9f267d1e-d51e-11e1-9d68-f66f4824019b.
        /// </summary>
        public static string ADSK_Температура_воздуха_на_выходе_из_охладителя {
            get {
                return ResourceManager.GetString("ADSK_Температура_воздуха_на_выходе_из_охладителя", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на 9f267d1b-d51e-11e1-9d68-f66f4824019b.
        /// </summary>
        public static string ADSK_Теплопоступления_от_оборудования {
            get {
                return ResourceManager.GetString("ADSK_Теплопоступления_от_оборудования", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на 9f267d1a-d51e-11e1-9d68-f66f4824019b.
        /// </summary>
        public static string ADSK_Теплопотери {
            get {
                return ResourceManager.GetString("ADSK_Теплопотери", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на 959d6e8a-3dae-4f5e-b31a-3eebc0b836be.
        /// </summary>
        public static string ADSK_Тип_воздушного_фильтра {
            get {
                return ResourceManager.GetString("ADSK_Тип_воздушного_фильтра", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на 6df02c6c-adc9-419f-8e16-5818c20b89df.
        /// </summary>
        public static string ADSK_Частота_вращения_вентилятора {
            get {
                return ResourceManager.GetString("ADSK_Частота_вращения_вентилятора", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на 508e15ed-735f-4530-a38a-5fb76eb8b009.
        /// </summary>
        public static string ADSK_Частота_вращения_двигателя {
            get {
                return ResourceManager.GetString("ADSK_Частота_вращения_двигателя", resourceCulture);
            }
        }
    }
}
