// Stand-in for Revit's API: FilterValueRule, a test of the value of the parameter with a given id (a built-in
// parameter, or a shared parameter by its SharedParameterElement); a not-equal rule also passes where the
// parameter has no value.
using System;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class FilterValueRule : FilterRule
    {
        private readonly ElementId _parameterId;
        private readonly Func<Parameter, bool> _test;
        private readonly bool _passesWithoutValue;

        internal FilterValueRule(ElementId parameterId, Func<Parameter, bool> test, bool passesWithoutValue = false)
        {
            _parameterId = parameterId;
            _test = test;
            _passesWithoutValue = passesWithoutValue;
        }

        public override bool ElementPasses(Element element)
        {
            var parameter = element.Document?.GetElement(_parameterId) is SharedParameterElement shared
                ? element.get_Parameter(shared.GuidValue)
                : element.Parameters.OfType<Parameter>().FirstOrDefault(n => (n.Definition as InternalDefinition)?.Id == _parameterId);
            return parameter != null && (parameter.HasValue ? _test(parameter) : _passesWithoutValue);
        }
    }
}
