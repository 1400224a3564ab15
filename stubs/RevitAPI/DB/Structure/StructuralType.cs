// Stand-in for Revit's API: StructuralType, the structural use of a new family instance.
namespace Autodesk.Revit.DB.Structure
{
    public enum StructuralType
    {
        NonStructural = 0
    }
}
