// Stand-in for Revit's API: UIView, a view as drawn in a window (nothing is drawn here, so zooming changes nothing).
namespace Autodesk.Revit.UI
{
    public class UIView
    {
        public void ZoomToFit()
        {
        }
    }
}
