// Stand-in for Revit's API: ViewSchedule; Export writes the title, the column headings and the rows the host put on it.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class ViewSchedule : View
    {
        // Stand-in only: the headings and the rows of the schedule's body.
        public IList<string> ColumnHeadings { get; } = new List<string>();

        public IList<IList<string>> Rows { get; } = new List<IList<string>>();

        /// <summary>
        /// HeadersFootersBlanks is ignored, and one heading row is written for any ColumnHeaders
        /// but None, whereas Revit honours both.
        /// </summary>
        public void Export(string folder, string name, ViewScheduleExportOptions options)
        {
            var lines = new List<string>();
            if (options.Title) lines.Add(Name);
            if (options.ColumnHeaders != ExportColumnHeaders.None) lines.Add(Join(ColumnHeadings, options));
            lines.AddRange(Rows.Select(n => Join(n, options)));
            File.WriteAllLines(Path.Combine(folder, name), lines, System.Text.Encoding.Unicode);
        }

        private static string Join(IEnumerable<string> fields, ViewScheduleExportOptions options)
        {
            var qualifier = options.TextQualifier == ExportTextQualifier.DoubleQuote ? "\"" : options.TextQualifier == ExportTextQualifier.Quote ? "'" : "";
            return string.Join(options.FieldDelimiter, fields.Select(n => qualifier + n + qualifier));
        }

        public ScheduleDefinition Definition { get; private set; }

        public override ViewType ViewType => ViewType.Schedule;

        public static ViewSchedule CreateSchedule(Document document, ElementId categoryId)
        {
            var name = categoryId == ElementId.InvalidElementId ? "Multi-Category" : ((BuiltInCategory)categoryId.IntegerValue).ToString().Replace("OST_", "");
            return document.AddElement(new ViewSchedule { Name = name + " Schedule", Definition = new ScheduleDefinition(categoryId) });
        }
    }
}
