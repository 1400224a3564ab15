// Stand-in for Revit's API: LocationPoint, an element placed at a point.
namespace Autodesk.Revit.DB
{
    public class LocationPoint : Location
    {
        public LocationPoint(XYZ point)
        {
            Point = point;
        }

        public XYZ Point { get; set; }

        public double Rotation { get; set; }
    }
}
