// Stand-in for Revit's API: ParameterFilterElement, a view filter kept with its categories and filter.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public class ParameterFilterElement : Element
    {
        public ICollection<ElementId> Categories { get; private set; }

        public ElementFilter ElementFilter { get; private set; }

        /// <summary>
        /// The name is not checked here, unlike Revit, which throws when another filter of the
        /// document already has that name.
        /// </summary>
        public static ParameterFilterElement Create(Document document, string name, ICollection<ElementId> categories, ElementFilter elementFilter) =>
            document.AddElement(new ParameterFilterElement { Name = name, Categories = categories, ElementFilter = elementFilter });

        public static ParameterFilterElement Create(Document document, string name, ICollection<ElementId> categories, IList<FilterRule> rules) =>
            Create(document, name, categories, new ElementParameterFilter(rules));
    }
}
