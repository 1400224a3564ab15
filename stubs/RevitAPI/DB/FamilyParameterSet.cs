// Stand-in for Revit's API: FamilyParameterSet.
namespace Autodesk.Revit.DB
{
    public class FamilyParameterSet : APIObjectSet<FamilyParameter>
    {
    }
}
