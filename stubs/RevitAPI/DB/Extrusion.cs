// Stand-in for Revit's API: Extrusion, a solid or void form swept from a profile.
namespace Autodesk.Revit.DB
{
    public class Extrusion : GenericForm
    {
        public bool IsSolid { get; set; }

        public CurveArrArray Profile { get; set; }

        public SketchPlane SketchPlane { get; set; }

        public double EndOffset { get; set; }
    }
}
