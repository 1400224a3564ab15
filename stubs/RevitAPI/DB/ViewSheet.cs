// Stand-in for Revit's API: ViewSheet.
namespace Autodesk.Revit.DB
{
    public class ViewSheet : View
    {
        public string SheetNumber { get; set; } = "";
    }
}
