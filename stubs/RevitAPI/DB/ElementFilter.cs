// Stand-in for Revit's API: ElementFilter, the base of the filters a collector passes elements through.
namespace Autodesk.Revit.DB
{
    public abstract class ElementFilter
    {
        public abstract bool PassesFilter(Element element);
    }
}
