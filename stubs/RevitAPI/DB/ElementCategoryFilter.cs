// Stand-in for Revit's API: ElementCategoryFilter, passing elements of a category.
namespace Autodesk.Revit.DB
{
    public class ElementCategoryFilter : ElementFilter
    {
        private readonly ElementId _categoryId;
        private readonly bool _inverted;

        public ElementCategoryFilter(BuiltInCategory category, bool inverted = false)
        {
            _categoryId = new ElementId(category);
            _inverted = inverted;
        }

        public override bool PassesFilter(Element element) => (element.Category?.Id == _categoryId) != _inverted;
    }
}
