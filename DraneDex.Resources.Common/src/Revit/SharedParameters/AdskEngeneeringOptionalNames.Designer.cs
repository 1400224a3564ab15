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
    public class AdskEngeneeringOptionalNames {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal AdskEngeneeringOptionalNames() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("DraneDex.Resources.Common.Revit.SharedParameters.AdskEngeneeringOptionalNa" +
                            "mes", typeof(AdskEngeneeringOptionalNames).Assembly);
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
        ///   Ищет локализованную строку, похожую на ADSK_Диаметр_условный.
        /// </summary>
        public static string ADSK_Diameter_условный {
            get {
                return ResourceManager.GetString("ADSK_Diameter_условный", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на ADSK_Количество_перегородок_в_лотках.
        /// </summary>
        public static string ADSK_Number_of_Partitions_of_CableTrays {
            get {
                return ResourceManager.GetString("ADSK_Number_of_Partitions_of_CableTrays", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на ADSK_Количество_светильников.
        /// </summary>
        public static string ADSK_Number_of_светильников {
            get {
                return ResourceManager.GetString("ADSK_Number_of_светильников", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на ADSK_Артикул_лотка_кабельного.
        /// </summary>
        public static string ADSK_PartNr_of_CableTray {
            get {
                return ResourceManager.GetString("ADSK_PartNr_of_CableTray", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на ADSK_Артикул_крышки_лотка_кабельного.
        /// </summary>
        public static string ADSK_PartNr_of_Cover_of_CableTray {
            get {
                return ResourceManager.GetString("ADSK_PartNr_of_Cover_of_CableTray", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на ADSK_Артикул_перегородки_лотка_кабельного.
        /// </summary>
        public static string ADSK_PartNr_of_Partition_of_CableTray {
            get {
                return ResourceManager.GetString("ADSK_PartNr_of_Partition_of_CableTray", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на ADSK_Уклон.
        /// </summary>
        public static string ADSK_Slope {
            get {
                return ResourceManager.GetString("ADSK_Slope", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на ADSK_Вытяжка от МО.
        /// </summary>
        public static string ADSK_Вытяжка_от_МО {
            get {
                return ResourceManager.GetString("ADSK_Вытяжка_от_МО", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на ADSK_Категория_и_группа_взрывоопасной_смеси.
        /// </summary>
        public static string ADSK_Категория_и_группа_взрывоопасной {
            get {
                return ResourceManager.GetString("ADSK_Категория_и_группа_взрывоопасной", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на ADSK_Класс_взрывоопасной_зоны.
        /// </summary>
        public static string ADSK_Класс_взрывоопасной_зоны {
            get {
                return ResourceManager.GetString("ADSK_Класс_взрывоопасной_зоны", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на ADSK_Класс_пожароопасной_зоны.
        /// </summary>
        public static string ADSK_Класс_пожароопасной_зоны {
            get {
                return ResourceManager.GetString("ADSK_Класс_пожароопасной_зоны", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на ADSK_Компенсация вытяжки от МО.
        /// </summary>
        public static string ADSK_Компенсация_вытяжки_от_МО {
            get {
                return ResourceManager.GetString("ADSK_Компенсация_вытяжки_от_МО", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на ADSK_КПД.
        /// </summary>
        public static string ADSK_КПД {
            get {
                return ResourceManager.GetString("ADSK_КПД", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на ADSK_Кратность_пускового_тока.
        /// </summary>
        public static string ADSK_Кратность_пускового_тока {
            get {
                return ResourceManager.GetString("ADSK_Кратность_пускового_тока", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на ADSK_Наименование_вытяжной_системы.
        /// </summary>
        public static string ADSK_Наименование_вытяжной_системы {
            get {
                return ResourceManager.GetString("ADSK_Наименование_вытяжной_системы", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на ADSK_Наименование_вытяжной_системы_от_МО.
        /// </summary>
        public static string ADSK_Наименование_вытяжной_системы_от_МО {
            get {
                return ResourceManager.GetString("ADSK_Наименование_вытяжной_системы_от_МО", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на ADSK_Наименование_приточной_системы.
        /// </summary>
        public static string ADSK_Наименование_приточной_системы {
            get {
                return ResourceManager.GetString("ADSK_Наименование_приточной_системы", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на ADSK_Наименование_системы_компенсации_МО.
        /// </summary>
        public static string ADSK_Наименование_системы_компенсации_МО {
            get {
                return ResourceManager.GetString("ADSK_Наименование_системы_компенсации_МО", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на ADSK_Номер стояка.
        /// </summary>
        public static string ADSK_Номер_стояка {
            get {
                return ResourceManager.GetString("ADSK_Номер_стояка", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на ADSK_Нормируемая_освещенность_в_помещении.
        /// </summary>
        public static string ADSK_Нормируемая_освещенность {
            get {
                return ResourceManager.GetString("ADSK_Нормируемая_освещенность", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на ADSK_Перегородка_лотка_кабельного.
        /// </summary>
        public static string ADSK_Перегородка_лотка {
            get {
                return ResourceManager.GetString("ADSK_Перегородка_лотка", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на ADSK_Позиция_на_схеме.
        /// </summary>
        public static string ADSK_Позиция_на_схеме {
            get {
                return ResourceManager.GetString("ADSK_Позиция_на_схеме", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на ADSK_Позиция_на_схеме_комплекта.
        /// </summary>
        public static string ADSK_ПозицияКомплект {
            get {
                return ResourceManager.GetString("ADSK_ПозицияКомплект", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на ADSK_Потеря_давления_воздуха_в_нагревателе.
        /// </summary>
        public static string ADSK_Потеря_давления_воздуха_в_нагревателе {
            get {
                return ResourceManager.GetString("ADSK_Потеря_давления_воздуха_в_нагревателе", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на ADSK_Потеря_давления_воздуха_в_охладителе.
        /// </summary>
        public static string ADSK_Потеря_давления_воздуха_в_охладителе {
            get {
                return ResourceManager.GetString("ADSK_Потеря_давления_воздуха_в_охладителе", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на ADSK_Приток к МО.
        /// </summary>
        public static string ADSK_Приток_к_МО {
            get {
                return ResourceManager.GetString("ADSK_Приток_к_МО", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на ADSK_Пусковой_ток.
        /// </summary>
        public static string ADSK_Пусковой_ток {
            get {
                return ResourceManager.GetString("ADSK_Пусковой_ток", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на ADSK_Расчетная вытяжка.
        /// </summary>
        public static string ADSK_Расчетная_вытяжка {
            get {
                return ResourceManager.GetString("ADSK_Расчетная_вытяжка", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на ADSK_Расчетное_количество_людей_с_временным_пребыванием.
        /// </summary>
        public static string ADSK_Расчетное_Number_of_людей_с_временным_пребыванием {
            get {
                return ResourceManager.GetString("ADSK_Расчетное_Number_of_людей_с_временным_пребыванием", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на ADSK_Расчетное_количество_людей_с_постоянным_пребыванием.
        /// </summary>
        public static string ADSK_Расчетное_Number_of_людей_с_постоянным_пребыванием {
            get {
                return ResourceManager.GetString("ADSK_Расчетное_Number_of_людей_с_постоянным_пребыванием", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на ADSK_Расчетный приток.
        /// </summary>
        public static string ADSK_Расчетный_приток {
            get {
                return ResourceManager.GetString("ADSK_Расчетный_приток", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на ADSK_Сопротивление_воздушного_фильтра.
        /// </summary>
        public static string ADSK_Сопротивление_воздушного_фильтра {
            get {
                return ResourceManager.GetString("ADSK_Сопротивление_воздушного_фильтра", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на ADSK_Температура_в_помещении.
        /// </summary>
        public static string ADSK_Температура_в_помещении {
            get {
                return ResourceManager.GetString("ADSK_Температура_в_помещении", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на ADSK_Температура_воздуха_на_входе_в_нагреватель.
        /// </summary>
        public static string ADSK_Температура_воздуха_на_входе_в_нагреватель {
            get {
                return ResourceManager.GetString("ADSK_Температура_воздуха_на_входе_в_нагреватель", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на ADSK_Температура_воздуха_на_входе_в_охладитель.
        /// </summary>
        public static string ADSK_Температура_воздуха_на_входе_в_охладитель {
            get {
                return ResourceManager.GetString("ADSK_Температура_воздуха_на_входе_в_охладитель", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на ADSK_Температура_воздуха_на_выходе_из_нагревателя.
        /// </summary>
        public static string ADSK_Температура_воздуха_на_выходе_из_нагревателя {
            get {
                return ResourceManager.GetString("ADSK_Температура_воздуха_на_выходе_из_нагревателя", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на ADSK_Температура_воздуха_на_выходе_из_охладителя.
        /// </summary>
        public static string ADSK_Температура_воздуха_на_выходе_из_охладителя {
            get {
                return ResourceManager.GetString("ADSK_Температура_воздуха_на_выходе_из_охладителя", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на ADSK_Теплопоступления_от_оборудования.
        /// </summary>
        public static string ADSK_Теплопоступления_от_оборудования {
            get {
                return ResourceManager.GetString("ADSK_Теплопоступления_от_оборудования", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на ADSK_Теплопотери.
        /// </summary>
        public static string ADSK_Теплопотери {
            get {
                return ResourceManager.GetString("ADSK_Теплопотери", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на ADSK_Тип_воздушного_фильтра.
        /// </summary>
        public static string ADSK_Тип_воздушного_фильтра {
            get {
                return ResourceManager.GetString("ADSK_Тип_воздушного_фильтра", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на ADSK_Частота_вращения_вентилятора.
        /// </summary>
        public static string ADSK_Частота_вращения_вентилятора {
            get {
                return ResourceManager.GetString("ADSK_Частота_вращения_вентилятора", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на ADSK_Частота_вращения_двигателя.
        /// </summary>
        public static string ADSK_Частота_вращения_двигателя {
            get {
                return ResourceManager.GetString("ADSK_Частота_вращения_двигателя", resourceCulture);
            }
        }
    }
}
