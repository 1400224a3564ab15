using Autodesk.Windows;

namespace DraneDex.Helpers.Revit.UI.Ribbon.Definitions
{
    /// <summary>
    /// A blank row that keeps the columns of flow panels aligned.
    /// </summary>
    public class EmptyRibbonDefinition : IRibbonDefinition
    {
        public RibbonItem CreateRibbonItem() => new RibbonLabel();
    }
}
