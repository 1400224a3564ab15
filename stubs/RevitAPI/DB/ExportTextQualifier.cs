// Stand-in for Revit's API: ExportTextQualifier.
namespace Autodesk.Revit.DB
{
    public enum ExportTextQualifier
    {
        None = 0,
        Quote = 1,
        DoubleQuote = 2
    }
}
