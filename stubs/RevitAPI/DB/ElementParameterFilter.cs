// Stand-in for Revit's API: ElementParameterFilter, passing elements that pass all its rules.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class ElementParameterFilter : ElementFilter
    {
        private readonly IList<FilterRule> _rules;

        public ElementParameterFilter(IList<FilterRule> rules)
        {
            _rules = rules;
        }

        public ElementParameterFilter(FilterRule rule) : this(new List<FilterRule> { rule })
        {
        }

        public override bool PassesFilter(Element element) => _rules.All(n => n.ElementPasses(element));
    }
}
