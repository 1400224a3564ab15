// Stand-in for Revit's API: BoundingBoxXYZ, an axis-aligned box.
namespace Autodesk.Revit.DB
{
    public class BoundingBoxXYZ
    {
    }
}
