// Stand-in for Revit's API: Plane, kept as its normal and origin.
namespace Autodesk.Revit.DB
{
    public class Plane
    {
        public Plane(XYZ normal, XYZ origin)
        {
            Normal = normal;
            Origin = origin;
        }

        public XYZ Normal { get; }

        public XYZ Origin { get; }

        public static Plane CreateByNormalAndOrigin(XYZ normal, XYZ origin) => new Plane(normal, origin);
    }
}
