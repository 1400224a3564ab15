namespace DraneDex.Resources.Common.Revit {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class ElectricalSystemTypeNames {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ElectricalSystemTypeNames() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("DraneDex.Resources.Common.Revit.ElectricalSystemTypeNames", typeof(ElectricalSystemTypeNames).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string Communication {
            get {
                return ResourceManager.GetString("Communication", resourceCulture);
            }
        }
        
        public static string Controls {
            get {
                return ResourceManager.GetString("Controls", resourceCulture);
            }
        }
        
        public static string Data {
            get {
                return ResourceManager.GetString("Data", resourceCulture);
            }
        }
        
        public static string FireAlarm {
            get {
                return ResourceManager.GetString("FireAlarm", resourceCulture);
            }
        }
        
        public static string NurseCall {
            get {
                return ResourceManager.GetString("NurseCall", resourceCulture);
            }
        }
        
        public static string PowerBalanced {
            get {
                return ResourceManager.GetString("PowerBalanced", resourceCulture);
            }
        }
        
        public static string PowerCircuit {
            get {
                return ResourceManager.GetString("PowerCircuit", resourceCulture);
            }
        }
        
        public static string PowerUnBalanced {
            get {
                return ResourceManager.GetString("PowerUnBalanced", resourceCulture);
            }
        }
        
        public static string Security {
            get {
                return ResourceManager.GetString("Security", resourceCulture);
            }
        }
        
        public static string Telephone {
            get {
                return ResourceManager.GetString("Telephone", resourceCulture);
            }
        }
        
        public static string UndefinedSystemType {
            get {
                return ResourceManager.GetString("UndefinedSystemType", resourceCulture);
            }
        }
    }
}
