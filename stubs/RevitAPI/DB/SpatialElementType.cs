// Stand-in for Revit's API: SpatialElementType, the kinds of spatial element.
namespace Autodesk.Revit.DB
{
    public enum SpatialElementType
    {
        Room,
        Space
    }
}
