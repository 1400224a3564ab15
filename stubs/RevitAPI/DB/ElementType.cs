// Stand-in for Revit's API: ElementType, the base of element types.
namespace Autodesk.Revit.DB
{
    public class ElementType : Element
    {
        public string FamilyName { get; set; } = "";

        internal override bool IsElementType => true;
    }
}
