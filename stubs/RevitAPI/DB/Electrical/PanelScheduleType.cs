// Stand-in for Revit's API: PanelScheduleType, the kind of a panel schedule.
namespace Autodesk.Revit.DB.Electrical
{
    public enum PanelScheduleType
    {
        Unknown = -1,
        Branch = 0,
        Switchboard = 1,
        Data = 2
    }
}
