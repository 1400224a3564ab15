// Stand-in for Revit's API: FamilySource.
namespace Autodesk.Revit.DB
{
    public enum FamilySource
    {
        Family = 0,
        Project = 1
    }
}
