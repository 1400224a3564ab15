using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;

namespace DraneDex.Helpers.Revit.Schedules
{
    public static class ScheduleHelper
    {
        /// <summary>
        /// The schedule as text lines with tab-separated fields, exported through a temporary file
        /// and without text qualifiers.
        /// </summary>
        public static List<string> GetScheduleLines(ViewSchedule viewSchedule, bool exportTitle, bool exportColumnHeaders)
        {
            var folder = Path.GetTempPath();
            var fileName = Guid.NewGuid() + ".txt";
            var options = new ViewScheduleExportOptions
            {
                Title = exportTitle,
                ColumnHeaders = exportColumnHeaders ? ExportColumnHeaders.OneRow : ExportColumnHeaders.None,
                HeadersFootersBlanks = false,
                FieldDelimiter = "\t",
                TextQualifier = ExportTextQualifier.None
            };
            viewSchedule.Export(folder, fileName, options);

            var path = Path.Combine(folder, fileName);
            try
            {
                return File.ReadAllLines(path).ToList();
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
