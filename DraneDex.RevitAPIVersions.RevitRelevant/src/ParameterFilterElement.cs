/*
 * Creates a named parameter filter element in the document for the given categories. The rule list
 * is wrapped in one ElementParameterFilter, so an element must satisfy every rule.
 */
using Autodesk.Revit.DB;
using System.Collections.Generic;

namespace DraneDex.RevitAPIVersions.RevitRelevant
{
    public class ParameterFilterElement
    {
        public static Autodesk.Revit.DB.ParameterFilterElement Create(Document document, string name, ICollection<ElementId> idsCategories, IList<FilterRule> rules)
        {
            return Autodesk.Revit.DB.ParameterFilterElement.Create(document, name, idsCategories, new ElementParameterFilter(rules));
        }
    }
}
