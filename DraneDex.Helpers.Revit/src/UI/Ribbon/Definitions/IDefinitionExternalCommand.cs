using Autodesk.Revit.UI;

namespace DraneDex.Helpers.Revit.UI.Ribbon.Definitions
{
    /// <summary>
    /// A ribbon command that describes its own button through its Definition.
    /// </summary>
    public interface IDefinitionExternalCommand : IExternalCommand
    {
        ExternalCommandDefinition Definition { get; }
    }
}
