// Stand-in for Revit's API: Location, the base of an element's placement.
namespace Autodesk.Revit.DB
{
    public class Location
    {

        public virtual bool Rotate(Line axis, double angle) => false;
    }
}
