// Stand-in for Revit's API: CurveArrArray, the loops of a profile.
namespace Autodesk.Revit.DB
{
    public class CurveArrArray : APIObjectSet<CurveArray>
    {
        public void Append(CurveArray item) => Insert(item);
    }
}
