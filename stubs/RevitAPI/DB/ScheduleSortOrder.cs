// Stand-in for Revit's API: ScheduleSortOrder.
namespace Autodesk.Revit.DB
{
    public enum ScheduleSortOrder
    {
        Ascending = 0,
        Descending = 1
    }
}
