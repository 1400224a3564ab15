// Stand-in for Revit's API: ParameterSet, the parameters of one element.
namespace Autodesk.Revit.DB
{
    public class ParameterSet : APIObjectSet<Parameter>
    {
        private readonly Element _element;

        internal ParameterSet(Element element)
        {
            _element = element;
        }

        // Stand-in only: the parameter becomes the element's own.
        public new bool Insert(Parameter parameter)
        {
            parameter.Element = _element;
            return base.Insert(parameter);
        }
    }
}
