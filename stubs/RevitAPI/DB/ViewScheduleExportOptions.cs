// Stand-in for Revit's API: ViewScheduleExportOptions.
namespace Autodesk.Revit.DB
{
    public class ViewScheduleExportOptions
    {
        public bool Title { get; set; } = true;

        public ExportColumnHeaders ColumnHeaders { get; set; } = ExportColumnHeaders.OneRow;

        public bool HeadersFootersBlanks { get; set; } = true;

        public string FieldDelimiter { get; set; } = "\t";

        public ExportTextQualifier TextQualifier { get; set; } = ExportTextQualifier.DoubleQuote;
    }
}
