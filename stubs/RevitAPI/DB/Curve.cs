// Stand-in for Revit's API: Curve; only straight curves between two end points, compared in the XY plane.
using System;

namespace Autodesk.Revit.DB
{
    public abstract class Curve
    {
        private readonly XYZ[] _endPoints;

        protected Curve(XYZ endpoint1, XYZ endpoint2)
        {
            _endPoints = new[] { endpoint1, endpoint2 };
        }

        public XYZ GetEndPoint(int index) => _endPoints[index];

        public IntersectionResult Project(XYZ point)
        {
            XYZ a = _endPoints[0], d = _endPoints[1] - a;
            var lengthSquared = d.X * d.X + d.Y * d.Y + d.Z * d.Z;
            var t = lengthSquared == 0 ? 0 : Math.Max(0, Math.Min(1, ((point.X - a.X) * d.X + (point.Y - a.Y) * d.Y + (point.Z - a.Z) * d.Z) / lengthSquared));
            var projection = new XYZ(a.X + t * d.X, a.Y + t * d.Y, a.Z + t * d.Z);
            var v = point - projection;
            return new IntersectionResult { XYZPoint = projection, Distance = Math.Sqrt(v.X * v.X + v.Y * v.Y + v.Z * v.Z) };
        }

        /// <summary>
        /// Unlike Revit's 3D test, which reports coincident curves as Equal, Subset or Superset,
        /// only X and Y count here and parallel lines are always Disjoint.
        /// </summary>
        public SetComparisonResult Intersect(Curve curve)
        {
            XYZ p = _endPoints[0], r = _endPoints[1] - p, q = curve._endPoints[0], s = curve._endPoints[1] - q;
            var denominator = r.X * s.Y - r.Y * s.X;
            if (denominator == 0) return SetComparisonResult.Disjoint;
            var t = ((q.X - p.X) * s.Y - (q.Y - p.Y) * s.X) / denominator;
            var u = ((q.X - p.X) * r.Y - (q.Y - p.Y) * r.X) / denominator;
            return t >= 0 && t <= 1 && u >= 0 && u <= 1 ? SetComparisonResult.Overlap : SetComparisonResult.Disjoint;
        }
    }
}
