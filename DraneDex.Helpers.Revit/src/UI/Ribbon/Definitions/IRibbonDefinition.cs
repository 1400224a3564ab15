namespace DraneDex.Helpers.Revit.UI.Ribbon.Definitions
{
    /// <summary>
    /// An item of a flow panel, created on the AdWindows ribbon.
    /// </summary>
    public interface IRibbonDefinition
    {
        Autodesk.Windows.RibbonItem CreateRibbonItem();
    }
}
