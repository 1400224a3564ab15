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

        // Turns the point about a vertical axis and adds the angle to the rotation.
        public override bool Rotate(Line axis, double angle)
        {
            var center = axis.GetEndPoint(0);
            var (dx, dy) = (Point.X - center.X, Point.Y - center.Y);
            Point = new XYZ(center.X + dx * System.Math.Cos(angle) - dy * System.Math.Sin(angle), center.Y + dx * System.Math.Sin(angle) + dy * System.Math.Cos(angle), Point.Z);
            Rotation += angle;
            return true;
        }
    }
}
