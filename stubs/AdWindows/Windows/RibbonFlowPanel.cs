// Stand-in for Revit's AdWindows: RibbonFlowPanel, a column of items.
namespace Autodesk.Windows
{
    public class RibbonFlowPanel : RibbonItem
    {
        public RibbonItemCollection Items { get; } = new RibbonItemCollection();
    }
}
