// Stand-in for Revit's API: IntersectionResult of a projection.
namespace Autodesk.Revit.DB
{
    public class IntersectionResult
    {
        public XYZ XYZPoint { get; internal set; }

        public double Distance { get; internal set; }
    }
}
