// Stand-in for Revit's API: ViewSchedule.
namespace Autodesk.Revit.DB
{
    public class ViewSchedule : View
    {
    }
}
