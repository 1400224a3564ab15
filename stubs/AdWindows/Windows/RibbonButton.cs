// Stand-in for Revit's AdWindows: RibbonButton.
namespace Autodesk.Windows
{
    public class RibbonButton : RibbonItem
    {
    }
}
