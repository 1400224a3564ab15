// Stand-in for Revit's API: LogicalAndFilter, passing elements that pass both filters.
namespace Autodesk.Revit.DB
{
    public class LogicalAndFilter : ElementFilter
    {
        private readonly ElementFilter _filter1;
        private readonly ElementFilter _filter2;

        public LogicalAndFilter(ElementFilter filter1, ElementFilter filter2)
        {
            _filter1 = filter1;
            _filter2 = filter2;
        }

        public override bool PassesFilter(Element element) => _filter1.PassesFilter(element) && _filter2.PassesFilter(element);
    }
}
