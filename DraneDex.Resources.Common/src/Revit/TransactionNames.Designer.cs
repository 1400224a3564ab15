namespace DraneDex.Resources.Common.Revit {
    using System;
    
    
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse, um lokalisierte Zeichenfolgen usw. nachzuschlagen.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um einen Member hinzuzufügen oder zu entfernen, bearbeiten Sie die .ResX-Datei und führen Sie dann ResGen
    // erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class TransactionNames {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal TransactionNames() {
        }
        
        /// <summary>
        ///   Gibt die zwischengespeicherte ResourceManager-Instanz zurück, die von dieser Klasse verwendet wird.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("DraneDex.Resources.Common.Revit.TransactionNames", typeof(TransactionNames).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Überschreibt die CurrentUICulture-Eigenschaft des aktuellen Threads für alle
        ///   Ressourcenzuordnungen, die diese stark typisierte Ressourcenklasse verwenden.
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
        ///   Sucht eine lokalisierte Zeichenfolge, die Activate ähnelt.
        /// </summary>
        public static string Activate {
            get {
                return ResourceManager.GetString("Activate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Add filters ähnelt.
        /// </summary>
        public static string AddFilters {
            get {
                return ResourceManager.GetString("AddFilters", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Add spare ähnelt.
        /// </summary>
        public static string AddSpare {
            get {
                return ResourceManager.GetString("AddSpare", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Create assembly ähnelt.
        /// </summary>
        public static string AssemblyCreate {
            get {
                return ResourceManager.GetString("AssemblyCreate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Edit assembly ähnelt.
        /// </summary>
        public static string AssemblyEdit {
            get {
                return ResourceManager.GetString("AssemblyEdit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Cable routing ähnelt.
        /// </summary>
        public static string CableRouting {
            get {
                return ResourceManager.GetString("CableRouting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Calculate Loads ähnelt.
        /// </summary>
        public static string CalculateLoads {
            get {
                return ResourceManager.GetString("CalculateLoads", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Change Type ähnelt.
        /// </summary>
        public static string ChangeType {
            get {
                return ResourceManager.GetString("ChangeType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Copy ähnelt.
        /// </summary>
        public static string Copy {
            get {
                return ResourceManager.GetString("Copy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Create data storage ähnelt.
        /// </summary>
        public static string CreateDataStorage {
            get {
                return ResourceManager.GetString("CreateDataStorage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Create element ähnelt.
        /// </summary>
        public static string CreateElement {
            get {
                return ResourceManager.GetString("CreateElement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Create family instance ähnelt.
        /// </summary>
        public static string CreateFamilyInstance {
            get {
                return ResourceManager.GetString("CreateFamilyInstance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Create sheet ähnelt.
        /// </summary>
        public static string CreateSheet {
            get {
                return ResourceManager.GetString("CreateSheet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Delete ähnelt.
        /// </summary>
        public static string Delete {
            get {
                return ResourceManager.GetString("Delete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Delete parameters ähnelt.
        /// </summary>
        public static string DeleteParameters {
            get {
                return ResourceManager.GetString("DeleteParameters", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Demand factors ähnelt.
        /// </summary>
        public static string DemandFactors {
            get {
                return ResourceManager.GetString("DemandFactors", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Edit family ähnelt.
        /// </summary>
        public static string EditFamily {
            get {
                return ResourceManager.GetString("EditFamily", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Electrical manager ähnelt.
        /// </summary>
        public static string ElectricalManager {
            get {
                return ResourceManager.GetString("ElectricalManager", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Electrical systems ähnelt.
        /// </summary>
        public static string ElectricalSystems {
            get {
                return ResourceManager.GetString("ElectricalSystems", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die failure message ähnelt.
        /// </summary>
        public static string FailureMessage {
            get {
                return ResourceManager.GetString("FailureMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Load classifications ähnelt.
        /// </summary>
        public static string LoadClassifications {
            get {
                return ResourceManager.GetString("LoadClassifications", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Load families ähnelt.
        /// </summary>
        public static string LoadFamilies {
            get {
                return ResourceManager.GetString("LoadFamilies", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Load Family ähnelt.
        /// </summary>
        public static string LoadFamily {
            get {
                return ResourceManager.GetString("LoadFamily", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Modify Schedule ähnelt.
        /// </summary>
        public static string ModifySchedule {
            get {
                return ResourceManager.GetString("ModifySchedule", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Parameters Add ähnelt.
        /// </summary>
        public static string ParametersAdd {
            get {
                return ResourceManager.GetString("ParametersAdd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Parameter set value ähnelt.
        /// </summary>
        public static string ParameterSet {
            get {
                return ResourceManager.GetString("ParameterSet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Change Shared Parameters Priority ähnelt.
        /// </summary>
        public static string ParametersReorder {
            get {
                return ResourceManager.GetString("ParametersReorder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Parameters set categories ähnelt.
        /// </summary>
        public static string ParametersSetCategories {
            get {
                return ResourceManager.GetString("ParametersSetCategories", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reconnect panel ähnelt.
        /// </summary>
        public static string ReconnectPanel {
            get {
                return ResourceManager.GetString("ReconnectPanel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Refresh ähnelt.
        /// </summary>
        public static string Refresh {
            get {
                return ResourceManager.GetString("Refresh", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rename ähnelt.
        /// </summary>
        public static string Rename {
            get {
                return ResourceManager.GetString("Rename", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Create Report ähnelt.
        /// </summary>
        public static string ReportCreate {
            get {
                return ResourceManager.GetString("ReportCreate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Delete Report ähnelt.
        /// </summary>
        public static string ReportDelete {
            get {
                return ResourceManager.GetString("ReportDelete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Refresh report ähnelt.
        /// </summary>
        public static string ReportRefresh {
            get {
                return ResourceManager.GetString("ReportRefresh", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Create section box ähnelt.
        /// </summary>
        public static string SectionBox {
            get {
                return ResourceManager.GetString("SectionBox", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Select electrical equipment ähnelt.
        /// </summary>
        public static string SelectElectricalEquipment {
            get {
                return ResourceManager.GetString("SelectElectricalEquipment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Selection box ähnelt.
        /// </summary>
        public static string SelectionBox {
            get {
                return ResourceManager.GetString("SelectionBox", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Set default values ähnelt.
        /// </summary>
        public static string SetDefaultValues {
            get {
                return ResourceManager.GetString("SetDefaultValues", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Update ähnelt.
        /// </summary>
        public static string Update {
            get {
                return ResourceManager.GetString("Update", resourceCulture);
            }
        }
    }
}
