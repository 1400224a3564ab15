// Stand-in for Revit's AdWindows: RibbonPanelSource, the items of a panel; those after a RibbonPanelBreak lie in the slide-out.
namespace Autodesk.Windows
{
    public class RibbonPanelSource
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public string Title { get; set; }

        public RibbonItemCollection Items { get; } = new RibbonItemCollection();
    }
}
