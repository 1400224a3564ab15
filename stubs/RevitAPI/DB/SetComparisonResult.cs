// Stand-in for Revit's API: SetComparisonResult, with Revit's values.
namespace Autodesk.Revit.DB
{
    public enum SetComparisonResult
    {
        Disjoint = 2,
        Overlap = 4
    }
}
