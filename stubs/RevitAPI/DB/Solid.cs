// Stand-in for Revit's API: Solid, here an axis-aligned box given by its two corners (volume and edges from them).
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class Solid : GeometryObject
    {
        private readonly XYZ _min;
        private readonly XYZ _max;

        // Stand-in only: how the host gives a family symbol a box-shaped body.
        public Solid(XYZ min, XYZ max)
        {
            _min = min;
            _max = max;
        }

        public double Volume => (_max.X - _min.X) * (_max.Y - _min.Y) * (_max.Z - _min.Z);

        public EdgeArray Edges
        {
            get
            {
                var edges = new EdgeArray();
                var corners = (from x in new[] { _min.X, _max.X } from y in new[] { _min.Y, _max.Y } from z in new[] { _min.Z, _max.Z } select new XYZ(x, y, z)).ToList();
                foreach (var a in corners)
                foreach (var b in corners.Where(b => (a.X != b.X ? 1 : 0) + (a.Y != b.Y ? 1 : 0) + (a.Z != b.Z ? 1 : 0) == 1 && (a.X < b.X || a.Y < b.Y || a.Z < b.Z)))
                    edges.Append(new Edge(a, b));
                return edges;
            }
        }
    }
}
