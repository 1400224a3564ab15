// Stand-in for Revit's API: Line, a bound line between two points.
namespace Autodesk.Revit.DB
{
    public class Line : Curve
    {
        private Line(XYZ endpoint1, XYZ endpoint2) : base(endpoint1, endpoint2)
        {
        }

        public static Line CreateBound(XYZ endpoint1, XYZ endpoint2) => new Line(endpoint1, endpoint2);
    }
}
