// Stand-in for Revit's API: Conduit, a conduit run along its location curve.
namespace Autodesk.Revit.DB.Electrical
{
    public class Conduit : CableTrayConduitBase
    {
    }
}
