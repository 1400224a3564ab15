// Stand-in for Revit's API: ElementSet.
namespace Autodesk.Revit.DB
{
    public class ElementSet : APIObjectSet<Element>
    {
    }
}
