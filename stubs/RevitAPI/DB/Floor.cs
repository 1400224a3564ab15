// Stand-in for Revit's API: Floor.
namespace Autodesk.Revit.DB
{
    public class Floor : Element
    {
    }
}
