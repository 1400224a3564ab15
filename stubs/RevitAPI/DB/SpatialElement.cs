// Stand-in for Revit's API: SpatialElement, the base of rooms and spaces.
namespace Autodesk.Revit.DB
{
    public class SpatialElement : Element
    {
        public string Number { get; set; } = "";
    }
}
