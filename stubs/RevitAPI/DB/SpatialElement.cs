// Stand-in for Revit's API: SpatialElement, the base of rooms and spaces, keeping the boundary loops set on it.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public class SpatialElement : Element
    {
        public string Number { get; set; } = "";

        public Level Level => Document?.GetElement(LevelId) as Level;

        // Stand-in only: the boundary loops the host computes.
        public IList<IList<BoundarySegment>> BoundarySegments { get; } = new List<IList<BoundarySegment>>();

        public IList<IList<BoundarySegment>> GetBoundarySegments(SpatialElementBoundaryOptions options) => BoundarySegments;
    }
}
