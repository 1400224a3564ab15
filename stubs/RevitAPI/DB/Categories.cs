// Stand-in for Revit's API: Categories, the document's categories, made on first request.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public class Categories
    {
        private readonly Dictionary<BuiltInCategory, Category> _categories = new Dictionary<BuiltInCategory, Category>();

        public Category get_Item(BuiltInCategory categoryId)
        {
            if (!_categories.TryGetValue(categoryId, out var category))
                _categories.Add(categoryId, category = new Category(categoryId, categoryId.ToString().Replace("OST_", "")));
            return category;
        }
    }
}
