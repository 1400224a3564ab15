// Stand-in for Revit's API: Room.
namespace Autodesk.Revit.DB.Architecture
{
    public class Room : SpatialElement
    {
    }
}
