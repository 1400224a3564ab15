// Stand-in for Revit's API: Options, what an element's geometry is asked with.
namespace Autodesk.Revit.DB
{
    public class Options
    {
        public ViewDetailLevel DetailLevel { get; set; }

        public bool IncludeNonVisibleObjects { get; set; }
    }
}
