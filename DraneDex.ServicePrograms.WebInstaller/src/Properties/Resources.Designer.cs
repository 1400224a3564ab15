namespace DraneDex.ServicePrograms.WebInstaller.Properties
{
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// Strongly-typed access to the installer's texts (Resources.resx).
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager =>
            resourceMan ??= new ResourceManager("DraneDex.ServicePrograms.WebInstaller.Properties.Resources", typeof(Resources).Assembly);

        internal static CultureInfo Culture { get; set; }

        /// <summary>
        /// Asks to close Revit while the update is being downloaded.
        /// </summary>
        internal static string CloseRevitWhileLoading => ResourceManager.GetString("CloseRevitWhileLoading", Culture);

        /// <summary>
        /// Asks to close Revit so that the downloaded update can be installed.
        /// </summary>
        internal static string CloseRevitMessage => ResourceManager.GetString("CloseRevitMessage", Culture);
    }
}
