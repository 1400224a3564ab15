namespace DraneDex.Helpers.Revit.Resources {
    /// <summary>
    ///   Strongly typed access to the SharedParameters resources (files bundled with the add-in).
    /// </summary>
    internal class SharedParameters {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("DraneDex.Helpers.Revit.Resources.SharedParameters", typeof(SharedParameters).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static byte[] SYTADOR {
            get {
                return ((byte[])(ResourceManager.GetObject("SYTADOR")));
            }
        }
    }
}
