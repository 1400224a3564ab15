// Stand-in for Revit's API: BoundarySegment of a room or space.
namespace Autodesk.Revit.DB
{
    public class BoundarySegment
    {
        private readonly Curve _curve;

        public BoundarySegment(Curve curve)
        {
            _curve = curve;
        }

        public Curve GetCurve() => _curve;
    }
}
