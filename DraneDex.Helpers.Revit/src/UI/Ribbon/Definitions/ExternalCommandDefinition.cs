using System;
using System.Drawing;
using System.Linq;
using System.Resources;

namespace DraneDex.Helpers.Revit.UI.Ribbon.Definitions
{
    /// <summary>
    /// The button data of a command type: its class and assembly, and the texts and images of its
    /// own resources, a resx named after the class in the class's namespace (for example
    /// "DraneDex.AddIn.RibbonPanels.About.About.AboutDefinition" with the keys Caption, ToolTipText,
    /// LongDescription, Image and LargeImage).
    /// </summary>
    public class ExternalCommandDefinition
    {
        private readonly ResourceManager _resourceManager;

        public ExternalCommandDefinition(Type commandType)
        {
            Name = commandType.Name;
            ClassName = commandType.FullName;
            AssemblyName = commandType.Assembly.Location;

            var resourceName = commandType.Assembly.GetManifestResourceNames().FirstOrDefault(n =>
                n.StartsWith(commandType.Namespace + ".") && n.EndsWith("." + commandType.Name + ".resources"));
            if (resourceName != null)
                _resourceManager = new ResourceManager(resourceName.Substring(0, resourceName.Length - ".resources".Length), commandType.Assembly);
        }

        public string Name { get; }

        public string ClassName { get; }

        public string AssemblyName { get; }

        /// <summary>
        /// Revit needs a button text, so a command without resources is captioned with its class name.
        /// </summary>
        public string Caption => _resourceManager?.GetString(nameof(Caption)) ?? Name;

        public string ToolTipText => _resourceManager?.GetString(nameof(ToolTipText));

        public string LongDescription => _resourceManager?.GetString(nameof(LongDescription));

        public Bitmap Image => (Bitmap)_resourceManager?.GetObject(nameof(Image));

        public Bitmap LargeImage => (Bitmap)_resourceManager?.GetObject(nameof(LargeImage));
    }
}
