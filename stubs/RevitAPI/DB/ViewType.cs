// Stand-in for Revit's API: ViewType (the ones the add-in names).
namespace Autodesk.Revit.DB
{
    public enum ViewType
    {
        Undefined = 0,
        ThreeD = 4,
        Schedule = 5,
        DrawingSheet = 6,
        PanelSchedule = 123
    }
}
