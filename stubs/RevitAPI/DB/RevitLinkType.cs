// Stand-in for Revit's API: RevitLinkType, the type of a linked model.
namespace Autodesk.Revit.DB
{
    public class RevitLinkType : ElementType
    {
    }
}
