namespace DraneDex.Resources.Common.Revit.SharedParameters {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Nachschlagen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um einen Member hinzuzufügen oder zu entfernen, bearbeiten Sie Ihre .ResX-Datei und führen dann ResGen
    // mit der /str-Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class AdskTitleBlockNames {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal AdskTitleBlockNames() {
        }
        
        /// <summary>
        ///   Gibt die zwischengespeicherte ResourceManager-Instanz zurück, die von dieser Klasse verwendet wird.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("DraneDex.Resources.Common.Revit.SharedParameters.AdskTitleBlockNames", typeof(AdskTitleBlockNames).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Überschreibt die aktuelle CurrentUICulture-Eigenschaft des aktuellen Threads für alle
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
        
        public static string ADSK_TitleBlock_Director {
            get {
                return ResourceManager.GetString("ADSK_TitleBlock_Director", resourceCulture);
            }
        }
        
        public static string ADSK_TitleBlock_Issue_Year {
            get {
                return ResourceManager.GetString("ADSK_TitleBlock_Issue_Year", resourceCulture);
            }
        }
        
        public static string ADSK_TitleBlock_Line_1_Name {
            get {
                return ResourceManager.GetString("ADSK_TitleBlock_Line_1_Name", resourceCulture);
            }
        }
        
        public static string ADSK_TitleBlock_Line_1_Name1 {
            get {
                return ResourceManager.GetString("ADSK_TitleBlock_Line_1_Name1", resourceCulture);
            }
        }
        
        public static string ADSK_TitleBlock_Line_1_Post {
            get {
                return ResourceManager.GetString("ADSK_TitleBlock_Line_1_Post", resourceCulture);
            }
        }
        
        public static string ADSK_TitleBlock_Line_1_Post1 {
            get {
                return ResourceManager.GetString("ADSK_TitleBlock_Line_1_Post1", resourceCulture);
            }
        }
        
        public static string ADSK_TitleBlock_Line_2_Name {
            get {
                return ResourceManager.GetString("ADSK_TitleBlock_Line_2_Name", resourceCulture);
            }
        }
        
        public static string ADSK_TitleBlock_Line_2_Name1 {
            get {
                return ResourceManager.GetString("ADSK_TitleBlock_Line_2_Name1", resourceCulture);
            }
        }
        
        public static string ADSK_TitleBlock_Line_2_Post {
            get {
                return ResourceManager.GetString("ADSK_TitleBlock_Line_2_Post", resourceCulture);
            }
        }
        
        public static string ADSK_TitleBlock_Line_2_Post1 {
            get {
                return ResourceManager.GetString("ADSK_TitleBlock_Line_2_Post1", resourceCulture);
            }
        }
        
        public static string ADSK_TitleBlock_Line_3_Name {
            get {
                return ResourceManager.GetString("ADSK_TitleBlock_Line_3_Name", resourceCulture);
            }
        }
        
        public static string ADSK_TitleBlock_Line_3_Post {
            get {
                return ResourceManager.GetString("ADSK_TitleBlock_Line_3_Post", resourceCulture);
            }
        }
        
        public static string ADSK_TitleBlock_Line_4_Name {
            get {
                return ResourceManager.GetString("ADSK_TitleBlock_Line_4_Name", resourceCulture);
            }
        }
        
        public static string ADSK_TitleBlock_Line_4_Post {
            get {
                return ResourceManager.GetString("ADSK_TitleBlock_Line_4_Post", resourceCulture);
            }
        }
        
        public static string ADSK_TitleBlock_Line_5_Name {
            get {
                return ResourceManager.GetString("ADSK_TitleBlock_Line_5_Name", resourceCulture);
            }
        }
        
        public static string ADSK_TitleBlock_Line_5_Post {
            get {
                return ResourceManager.GetString("ADSK_TitleBlock_Line_5_Post", resourceCulture);
            }
        }
        
        public static string ADSK_TitleBlock_Line_6_Name {
            get {
                return ResourceManager.GetString("ADSK_TitleBlock_Line_6_Name", resourceCulture);
            }
        }
        
        public static string ADSK_TitleBlock_Line_6_Post {
            get {
                return ResourceManager.GetString("ADSK_TitleBlock_Line_6_Post", resourceCulture);
            }
        }
        
        public static string ADSK_TitleBlock_Object_Name {
            get {
                return ResourceManager.GetString("ADSK_TitleBlock_Object_Name", resourceCulture);
            }
        }
        
        public static string ADSK_TitleBlock_Project_Section {
            get {
                return ResourceManager.GetString("ADSK_TitleBlock_Project_Section", resourceCulture);
            }
        }
        
        public static string ADSK_TitleBlock_Sheets_Number {
            get {
                return ResourceManager.GetString("ADSK_TitleBlock_Sheets_Number", resourceCulture);
            }
        }
        
        public static string ADSK_TitleBlock_Side_Inventory_Number {
            get {
                return ResourceManager.GetString("ADSK_TitleBlock_Side_Inventory_Number", resourceCulture);
            }
        }
        
        public static string ADSK_TitleBlock_Side_Line_1_Name {
            get {
                return ResourceManager.GetString("ADSK_TitleBlock_Side_Line_1_Name", resourceCulture);
            }
        }
        
        public static string ADSK_TitleBlock_Side_Line_1_Post {
            get {
                return ResourceManager.GetString("ADSK_TitleBlock_Side_Line_1_Post", resourceCulture);
            }
        }
        
        public static string ADSK_TitleBlock_Side_Line_2_Name {
            get {
                return ResourceManager.GetString("ADSK_TitleBlock_Side_Line_2_Name", resourceCulture);
            }
        }
        
        public static string ADSK_TitleBlock_Side_Line_2_Post {
            get {
                return ResourceManager.GetString("ADSK_TitleBlock_Side_Line_2_Post", resourceCulture);
            }
        }
        
        public static string ADSK_TitleBlock_Side_Line_3_Name {
            get {
                return ResourceManager.GetString("ADSK_TitleBlock_Side_Line_3_Name", resourceCulture);
            }
        }
        
        public static string ADSK_TitleBlock_Side_Line_3_Post {
            get {
                return ResourceManager.GetString("ADSK_TitleBlock_Side_Line_3_Post", resourceCulture);
            }
        }
        
        public static string ADSK_TitleBlock_Side_Line_4_Name {
            get {
                return ResourceManager.GetString("ADSK_TitleBlock_Side_Line_4_Name", resourceCulture);
            }
        }
        
        public static string ADSK_TitleBlock_Side_Line_4_Post {
            get {
                return ResourceManager.GetString("ADSK_TitleBlock_Side_Line_4_Post", resourceCulture);
            }
        }
        
        public static string ADSK_TitleBlock_Side_Line_5_Name {
            get {
                return ResourceManager.GetString("ADSK_TitleBlock_Side_Line_5_Name", resourceCulture);
            }
        }
        
        public static string ADSK_TitleBlock_Side_Line_5_Post {
            get {
                return ResourceManager.GetString("ADSK_TitleBlock_Side_Line_5_Post", resourceCulture);
            }
        }
        
        public static string ADSK_TitleBlock_Side_Line_6_Name {
            get {
                return ResourceManager.GetString("ADSK_TitleBlock_Side_Line_6_Name", resourceCulture);
            }
        }
        
        public static string ADSK_TitleBlock_Side_Line_6_Post {
            get {
                return ResourceManager.GetString("ADSK_TitleBlock_Side_Line_6_Post", resourceCulture);
            }
        }
    }
}
