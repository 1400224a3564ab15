// Stand-in for Revit's API: ScheduleFilterType (the ones the add-in names).
namespace Autodesk.Revit.DB
{
    public enum ScheduleFilterType
    {
        Equal = 0,
        NotEqual = 1
    }
}
