// Stand-in for Revit's API: View.
namespace Autodesk.Revit.DB
{
    public class View : Element
    {
        public bool IsTemplate { get; set; }
    }
}
