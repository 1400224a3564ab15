/*
 * Builds a plane from a normal and an origin through the plane constructor, with the normal passed
 * first.
 */
namespace DraneDex.RevitAPIVersions.RevitObsolete
{
    using Autodesk.Revit.DB;

    public class Plane
    {
        public static Autodesk.Revit.DB.Plane CreateByNormalAndOrigin(XYZ normal, XYZ origin)
        {
            return new Autodesk.Revit.DB.Plane(normal, origin);
        }
    }
}
