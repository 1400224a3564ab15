/*
 * Creates a Revit plane from a normal and an origin point through Revit's own factory.
 */
using Autodesk.Revit.DB;

namespace DraneDex.RevitAPIVersions.RevitRelevant
{
    public class Plane
    {
        public static Autodesk.Revit.DB.Plane CreateByNormalAndOrigin(XYZ normal, XYZ origin)
        {
            return Autodesk.Revit.DB.Plane.CreateByNormalAndOrigin(normal, origin);
        }
    }
}
