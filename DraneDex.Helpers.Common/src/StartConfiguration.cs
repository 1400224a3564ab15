namespace DraneDex.Helpers.Common
{
    /// <summary>How the add-in was started; set once at start-up.</summary>
    public static class StartConfiguration
    {
        /// <summary>True when running inside Revit (set by the add-in's start-up), false otherwise.</summary>
        public static bool IsRevitMode { get; set; }
    }
}
