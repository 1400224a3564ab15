namespace DraneDex.Resources.Revit.Families {
    /// <summary>
    ///   Класс ресурса со строгим типом для поиска локализованных строк и т.д.
    /// </summary>
    // Этот класс создан автоматически
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл FamilyGroups.resx, а затем перезапустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class FamilyGroups {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal FamilyGroups() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("DraneDex.Resources.Revit.Families.FamilyGroups", typeof(FamilyGroups).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Перезаписывает свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класса ресурса со строгим типом.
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
        ///   Ищет локализованную строку.
        /// </summary>
        public static string AdditionalDevices {
            get {
                return ResourceManager.GetString("AdditionalDevices", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку.
        /// </summary>
        public static string Annotations {
            get {
                return ResourceManager.GetString("Annotations", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку.
        /// </summary>
        public static string CablesPower {
            get {
                return ResourceManager.GetString("CablesPower", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку.
        /// </summary>
        public static string CableTraces {
            get {
                return ResourceManager.GetString("CableTraces", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку.
        /// </summary>
        public static string CircuitBreakers {
            get {
                return ResourceManager.GetString("CircuitBreakers", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку.
        /// </summary>
        public static string EnergyMeters {
            get {
                return ResourceManager.GetString("EnergyMeters", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку.
        /// </summary>
        public static string Reports {
            get {
                return ResourceManager.GetString("Reports", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку.
        /// </summary>
        public static string SwitchDisconnector {
            get {
                return ResourceManager.GetString("SwitchDisconnector", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку.
        /// </summary>
        public static string TitleBlocks {
            get {
                return ResourceManager.GetString("TitleBlocks", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку.
        /// </summary>
        public static string Transformers {
            get {
                return ResourceManager.GetString("Transformers", resourceCulture);
            }
        }
    }
}
