// Stand-in for Revit's API: ElementBinding, the categories a parameter is bound to.
namespace Autodesk.Revit.DB
{
    public abstract class ElementBinding
    {
        protected ElementBinding(CategorySet categories)
        {
            Categories = categories;
        }

        public CategorySet Categories { get; set; }
    }
}
