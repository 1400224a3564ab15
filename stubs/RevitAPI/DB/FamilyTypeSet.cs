// Stand-in for Revit's API: FamilyTypeSet.
namespace Autodesk.Revit.DB
{
    public class FamilyTypeSet : APIObjectSet<FamilyType>
    {
    }
}
