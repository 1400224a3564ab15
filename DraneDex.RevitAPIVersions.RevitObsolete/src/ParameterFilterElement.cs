/*
 * Creates a named parameter filter element in a document for the given category ids and filter
 * rules, calling the Revit factory directly.
 */
namespace DraneDex.RevitAPIVersions.RevitObsolete
{
    using System.Collections.Generic;
    using Autodesk.Revit.DB;

    public class ParameterFilterElement
    {
        public static Autodesk.Revit.DB.ParameterFilterElement Create(Document document, string name, ICollection<ElementId> idsCategories, IList<FilterRule> rules)
        {
            return Autodesk.Revit.DB.ParameterFilterElement.Create(document, name, idsCategories, rules);
        }
    }
}
