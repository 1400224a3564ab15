// Stand-in for Revit's API: ViewFamilyType, the type of a view of one view family.
namespace Autodesk.Revit.DB
{
    public class ViewFamilyType : ElementType
    {
        public ViewFamily ViewFamily { get; set; }
    }
}
