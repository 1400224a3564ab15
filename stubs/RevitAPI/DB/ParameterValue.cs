// Stand-in for Revit's API: ParameterValue, the base of the typed values.
namespace Autodesk.Revit.DB
{
    public abstract class ParameterValue
    {
    }
}
