namespace DraneDex.Helpers.Revit.Resources {
    /// <summary>
    ///   Strongly typed access to the FamilyTemplates resources (files bundled with the add-in).
    /// </summary>
    public class FamilyTemplates {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("DraneDex.Helpers.Revit.Resources.FamilyTemplates", typeof(FamilyTemplates).Assembly);
                }
                return resourceMan;
            }
        }
        
        public static byte[] StoringSettingsTemplateFile {
            get {
                return ((byte[])(ResourceManager.GetObject("StoringSettingsTemplateFile")));
            }
        }
    }
}
