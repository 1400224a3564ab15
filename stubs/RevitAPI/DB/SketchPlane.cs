// Stand-in for Revit's API: SketchPlane, an element holding a plane.
namespace Autodesk.Revit.DB
{
    public class SketchPlane : Element
    {
        public Plane Plane { get; set; }

        public Plane GetPlane() => Plane;
    }
}
