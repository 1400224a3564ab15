// Stand-in for Revit's API: Arc, kept as the curve between its end points.
namespace Autodesk.Revit.DB
{
    public class Arc : Curve
    {
        private Arc(XYZ endpoint1, XYZ endpoint2) : base(endpoint1, endpoint2)
        {
        }

        /// <summary>
        /// Only the two end points are kept, unlike Revit's Arc, which also keeps its centre and
        /// radius.
        /// </summary>
        public static Arc Create(XYZ center, double radius, double startAngle, double endAngle, XYZ xAxis, XYZ yAxis) =>
            new Arc(PointAt(center, radius, startAngle, xAxis, yAxis), PointAt(center, radius, endAngle, xAxis, yAxis));

        private static XYZ PointAt(XYZ center, double radius, double angle, XYZ xAxis, XYZ yAxis)
        {
            double cos = radius * System.Math.Cos(angle), sin = radius * System.Math.Sin(angle);
            return new XYZ(center.X + cos * xAxis.X + sin * yAxis.X, center.Y + cos * xAxis.Y + sin * yAxis.Y, center.Z + cos * xAxis.Z + sin * yAxis.Z);
        }
    }
}
