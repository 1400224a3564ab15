// Stand-in for Revit's API: ExportColumnHeaders.
namespace Autodesk.Revit.DB
{
    public enum ExportColumnHeaders
    {
        None = 0,
        OneRow = 1,
        MultipleRows = 2
    }
}
