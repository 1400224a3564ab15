// Stand-in for Revit's API: CurveArray, a loop of curves.
namespace Autodesk.Revit.DB
{
    public class CurveArray : APIObjectSet<Curve>
    {
        public void Append(Curve item) => Insert(item);
    }
}
