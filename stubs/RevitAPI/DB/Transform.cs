// Stand-in for Revit's API: Transform, kept as its origin (translation only).
namespace Autodesk.Revit.DB
{
    public class Transform
    {
        public XYZ Origin { get; set; } = XYZ.Zero;

        public Transform Inverse => new Transform { Origin = XYZ.Zero - Origin };

        public XYZ OfPoint(XYZ point) => point + Origin;
    }
}
