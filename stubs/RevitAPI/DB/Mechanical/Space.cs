// Stand-in for Revit's API: Space.
namespace Autodesk.Revit.DB.Mechanical
{
    public class Space : SpatialElement
    {
    }
}
