// Stand-in for Revit's AdWindows: RibbonPanelBreak.
namespace Autodesk.Windows
{
    public class RibbonPanelBreak : RibbonItem
    {
    }
}
