// Stand-in for Revit's API: ParameterFilterUtilities; the filterable parameters of categories are the document's
// shared parameters bound to all of them.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public static class ParameterFilterUtilities
    {
        public static ICollection<ElementId> GetFilterableParametersInCommon(Document aDoc, ICollection<ElementId> categories)
        {
            var guids = new List<System.Guid>();
            var iterator = aDoc.ParameterBindings.ForwardIterator();
            while (iterator.MoveNext())
            {
                var bound = ((ElementBinding)iterator.Current).Categories.OfType<Category>().Select(n => n.Id).ToList();
                if (iterator.Key is ExternalDefinition definition && categories.All(bound.Contains)) guids.Add(definition.GUID);
            }
            return aDoc.Elements.OfType<SharedParameterElement>().Where(n => guids.Contains(n.GuidValue)).Select(n => n.Id).ToList();
        }
    }
}
