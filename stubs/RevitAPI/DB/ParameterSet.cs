// Stand-in for Revit's API: ParameterSet.
namespace Autodesk.Revit.DB
{
    public class ParameterSet : APIObjectSet<Parameter>
    {
    }
}
