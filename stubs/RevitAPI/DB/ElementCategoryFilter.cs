// Stand-in for Revit's API: ElementCategoryFilter, passing elements of a category.
namespace Autodesk.Revit.DB
{
    public class ElementCategoryFilter : ElementFilter
    {
        private readonly ElementId _categoryId;

        public ElementCategoryFilter(BuiltInCategory category)
        {
            _categoryId = new ElementId(category);
        }

        public override bool PassesFilter(Element element) => element.Category?.Id == _categoryId;
    }
}
