#pragma warning disable 1591

namespace DraneDex.Resources.Common.Revit.SharedParameters {
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и т.д.
    /// </summary>
    // Этот класс создан автоматически с помощью StronglyTypedResourceBuilder
    // класс с помощью таких средств, как ResGen или Visual Studio.
    // Для добавления или удаления члена измените файл ресурсов, а затем перезапустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class AdskMetalStructuresOptionalNames {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal AdskMetalStructuresOptionalNames() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("DraneDex.Resources.Common.Revit.SharedParameters.AdskMetalStructuresOptiona" +
                            "lNames", typeof(AdskMetalStructuresOptionalNames).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Переопределяет свойство CurrentUICulture текущего потока для всех
        ///   выполнения поиска ресурсов с помощью этого класса ресурса со строгой типизацией.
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
        
        public static string ADSK_A {
            get {
                return ResourceManager.GetString("ADSK_A", resourceCulture);
            }
        }
        
        public static string ADSK_A_bent {
            get {
                return ResourceManager.GetString("ADSK_A_bent", resourceCulture);
            }
        }
        
        public static string ADSK_B {
            get {
                return ResourceManager.GetString("ADSK_B", resourceCulture);
            }
        }
        
        public static string ADSK_B_bent {
            get {
                return ResourceManager.GetString("ADSK_B_bent", resourceCulture);
            }
        }
        
        public static string ADSK_C {
            get {
                return ResourceManager.GetString("ADSK_C", resourceCulture);
            }
        }
        
        public static string ADSK_C_bent {
            get {
                return ResourceManager.GetString("ADSK_C_bent", resourceCulture);
            }
        }
        
        public static string ADSK_D {
            get {
                return ResourceManager.GetString("ADSK_D", resourceCulture);
            }
        }
        
        public static string ADSK_Diameter_арматуры {
            get {
                return ResourceManager.GetString("ADSK_Diameter_арматуры", resourceCulture);
            }
        }
        
        public static string ADSK_Diameter_оправки_арматуры {
            get {
                return ResourceManager.GetString("ADSK_Diameter_оправки_арматуры", resourceCulture);
            }
        }
        
        public static string ADSK_E {
            get {
                return ResourceManager.GetString("ADSK_E", resourceCulture);
            }
        }
        
        public static string ADSK_F {
            get {
                return ResourceManager.GetString("ADSK_F", resourceCulture);
            }
        }
        
        public static string ADSK_Force_M {
            get {
                return ResourceManager.GetString("ADSK_Force_M", resourceCulture);
            }
        }
        
        public static string ADSK_Force_N {
            get {
                return ResourceManager.GetString("ADSK_Force_N", resourceCulture);
            }
        }
        
        public static string ADSK_Force_Q {
            get {
                return ResourceManager.GetString("ADSK_Force_Q", resourceCulture);
            }
        }
        
        public static string ADSK_G {
            get {
                return ResourceManager.GetString("ADSK_G", resourceCulture);
            }
        }
        
        public static string ADSK_Height_строки_Изображение {
            get {
                return ResourceManager.GetString("ADSK_Height_строки_Изображение", resourceCulture);
            }
        }
        
        public static string ADSK_Length_арматуры {
            get {
                return ResourceManager.GetString("ADSK_Length_арматуры", resourceCulture);
            }
        }
        
        public static string ADSK_Length_арматуры_по_детали {
            get {
                return ResourceManager.GetString("ADSK_Length_арматуры_по_детали", resourceCulture);
            }
        }
        
        public static string ADSK_Length_резьбы_метиза {
            get {
                return ResourceManager.GetString("ADSK_Length_резьбы_метиза", resourceCulture);
            }
        }
        
        public static string ADSK_Number_of_Positions {
            get {
                return ResourceManager.GetString("ADSK_Number_of_Positions", resourceCulture);
            }
        }
        
        public static string ADSK_Q {
            get {
                return ResourceManager.GetString("ADSK_Q", resourceCulture);
            }
        }
        
        public static string ADSK_R {
            get {
                return ResourceManager.GetString("ADSK_R", resourceCulture);
            }
        }
        
        public static string ADSK_R_bent {
            get {
                return ResourceManager.GetString("ADSK_R_bent", resourceCulture);
            }
        }
        
        public static string ADSK_x {
            get {
                return ResourceManager.GetString("ADSK_x", resourceCulture);
            }
        }
        
        public static string ADSK_x_ {
            get {
                return ResourceManager.GetString("ADSK_x\'", resourceCulture);
            }
        }
        
        public static string ADSK_α_Angle {
            get {
                return ResourceManager.GetString("ADSK_α_Angle", resourceCulture);
            }
        }
        
        public static string ADSK_β_Angle {
            get {
                return ResourceManager.GetString("ADSK_β_Angle", resourceCulture);
            }
        }
        
        public static string ADSK_Выступ_метиза {
            get {
                return ResourceManager.GetString("ADSK_Выступ_метиза", resourceCulture);
            }
        }
        
        public static string ADSK_Главная_деталь_изделия {
            get {
                return ResourceManager.GetString("ADSK_Главная_деталь_изделия", resourceCulture);
            }
        }
        
        public static string ADSK_Главная_деталь_конструкции {
            get {
                return ResourceManager.GetString("ADSK_Главная_деталь_конструкции", resourceCulture);
            }
        }
        
        public static string ADSK_Деталь_Префикс {
            get {
                return ResourceManager.GetString("ADSK_Деталь_Префикс", resourceCulture);
            }
        }
        
        public static string ADSK_Каркас {
            get {
                return ResourceManager.GetString("ADSK_Каркас", resourceCulture);
            }
        }
        
        public static string ADSK_Категория_основы {
            get {
                return ResourceManager.GetString("ADSK_Категория_основы", resourceCulture);
            }
        }
        
        public static string ADSK_Код_металлопроката {
            get {
                return ResourceManager.GetString("ADSK_Код_металлопроката", resourceCulture);
            }
        }
        
        public static string ADSK_Марка_метиза {
            get {
                return ResourceManager.GetString("ADSK_Марка_метиза", resourceCulture);
            }
        }
        
        public static string ADSK_Масса_на_единицу_длины {
            get {
                return ResourceManager.GetString("ADSK_Масса_на_единицу_длины", resourceCulture);
            }
        }
        
        public static string ADSK_Масса_элемента {
            get {
                return ResourceManager.GetString("ADSK_Масса_элемента", resourceCulture);
            }
        }
        
        public static string ADSK_Метка_основы {
            get {
                return ResourceManager.GetString("ADSK_Метка_основы", resourceCulture);
            }
        }
        
        public static string ADSK_Незаданный_параметр {
            get {
                return ResourceManager.GetString("ADSK_Незаданный_параметр", resourceCulture);
            }
        }
        
        public static string ADSK_Основной_материал_элемента {
            get {
                return ResourceManager.GetString("ADSK_Основной_материал_элемента", resourceCulture);
            }
        }
        
        public static string ADSK_Позиция_ведомость_элементов {
            get {
                return ResourceManager.GetString("ADSK_Позиция_ведомость_элементов", resourceCulture);
            }
        }
        
        public static string ADSK_Пространственный_каркас {
            get {
                return ResourceManager.GetString("ADSK_Пространственный_каркас", resourceCulture);
            }
        }
        
        public static string ADSK_Срубка_сваи {
            get {
                return ResourceManager.GetString("ADSK_Срубка_сваи", resourceCulture);
            }
        }
        
        public static string ADSK_ТипоSize_элемента_узла {
            get {
                return ResourceManager.GetString("ADSK_ТипоSize_элемента_узла", resourceCulture);
            }
        }
        
        public static string ADSK_Форма_арматуры {
            get {
                return ResourceManager.GetString("ADSK_Форма_арматуры", resourceCulture);
            }
        }
        
        public static string ADSK_Форма_отгибами {
            get {
                return ResourceManager.GetString("ADSK_Форма_отгибами", resourceCulture);
            }
        }
        
        public static string ADSK_Шаг_элементов {
            get {
                return ResourceManager.GetString("ADSK_Шаг_элементов", resourceCulture);
            }
        }
    }
}
#pragma warning restore 1591
