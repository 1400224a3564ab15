// Stand-in for Revit's AdWindows: RibbonLabel.
namespace Autodesk.Windows
{
    public class RibbonLabel : RibbonItem
    {
    }
}
