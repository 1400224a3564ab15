// Stand-in for Revit's API: AnnotationSymbolType, a type of an annotation family.
namespace Autodesk.Revit.DB
{
    public class AnnotationSymbolType : FamilySymbol
    {
    }
}
