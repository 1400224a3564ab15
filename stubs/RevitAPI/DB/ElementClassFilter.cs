// Stand-in for Revit's API: ElementClassFilter, passing elements of a class.
using System;

namespace Autodesk.Revit.DB
{
    public class ElementClassFilter : ElementFilter
    {
        private readonly Type _type;

        public ElementClassFilter(Type type)
        {
            _type = type;
        }

        public override bool PassesFilter(Element element) => _type.IsInstanceOfType(element);
    }
}
