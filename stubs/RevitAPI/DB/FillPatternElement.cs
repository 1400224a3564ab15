// Stand-in for Revit's API: FillPatternElement.
namespace Autodesk.Revit.DB
{
    public class FillPatternElement : Element
    {
    }
}
