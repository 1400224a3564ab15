// Stand-in for Revit's API: CableTray, a cable tray run along its location curve.
namespace Autodesk.Revit.DB.Electrical
{
    public class CableTray : CableTrayConduitBase
    {
    }
}
