// Stand-in for Revit's API: Edge, here a straight edge between two points.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public class Edge
    {
        private readonly XYZ _start;
        private readonly XYZ _end;

        internal Edge(XYZ start, XYZ end)
        {
            _start = start;
            _end = end;
        }

        public IList<XYZ> Tessellate() => new List<XYZ> { _start, _end };
    }
}
