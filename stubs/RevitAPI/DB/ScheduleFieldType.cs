// Stand-in for Revit's API: ScheduleFieldType, where a schedule field takes its value from (the ones the add-in names).
namespace Autodesk.Revit.DB
{
    public enum ScheduleFieldType
    {
        Instance = 0,
        ElementType = 1,
        Count = 2
    }
}
