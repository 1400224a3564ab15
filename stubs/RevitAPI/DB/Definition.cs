// Stand-in for Revit's API: Definition, a parameter's name, group and type under the old and the new names.
namespace Autodesk.Revit.DB
{
    public abstract class Definition
    {
        public string Name { get; set; }

        public BuiltInParameterGroup ParameterGroup { get; set; } = BuiltInParameterGroup.INVALID;

        public ParameterType ParameterType { get; set; }
    }
}
