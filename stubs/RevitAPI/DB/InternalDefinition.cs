// Stand-in for Revit's API: InternalDefinition, the definition of a parameter inside a document.
namespace Autodesk.Revit.DB
{
    public class InternalDefinition : Definition
    {
        public InternalDefinition(string name, BuiltInParameter builtInParameter = BuiltInParameter.INVALID)
        {
            Name = name;
            BuiltInParameter = builtInParameter;
            Id = builtInParameter == BuiltInParameter.INVALID ? ElementId.InvalidElementId : new ElementId(builtInParameter);
        }

        public BuiltInParameter BuiltInParameter { get; }

        public ElementId Id { get; internal set; }
    }
}
