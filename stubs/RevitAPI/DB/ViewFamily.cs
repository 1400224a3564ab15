// Stand-in for Revit's API: ViewFamily, the families of view types (the ones the add-in names).
namespace Autodesk.Revit.DB
{
    public enum ViewFamily
    {
        Invalid = 0,
        ThreeDimensional = 102
    }
}
