/*
 * Records which sheets a made report uses and which header and data instance ids are placed on
 * them, all kept as ints keyed by sheet id. Adding a data id files it under its sheet and also
 * appends it to the flat list of all data ids.
 */
using System.Collections.Generic;
using DraneDex.Model.Interfaces.Reports;

namespace DraneDex.Model.Elements.Reports
{
    /// <summary>
    /// The sheets of a made report and the header and data instances placed on each.
    /// </summary>
    public class Report : IReport
    {
        public Report(IReportDefinition reportDefinition)
        {
            ReportDefinition = reportDefinition;
        }

        public IReportDefinition ReportDefinition { get; }
        public List<int> AllDataInstanceIds { get; } = new List<int>();
        public List<int> SheetInstanceIds { get; } = new List<int>();
        public Dictionary<int, int> SheetIdHeaderInstanceIds { get; } = new Dictionary<int, int>();
        public Dictionary<int, List<int>> SheetIdDataInstanceIds { get; } = new Dictionary<int, List<int>>();

        public void AddSheetInstanceId(int sheetId)
        {
            // A sheet id is listed once however often it is added, and the list keeps first-seen
            // order.
            if (!SheetInstanceIds.Contains(sheetId))
                SheetInstanceIds.Add(sheetId);
        }

        /// <summary>
        /// One header per sheet: a second call for the same sheet replaces the earlier id.
        /// </summary>
        public void AddHeaderInstanceId(int sheetId, int headerInstanceId) => SheetIdHeaderInstanceIds[sheetId] = headerInstanceId;

        public void AddDataInstanceId(int sheetId, int dataInstanceId)
        {
            // A sheet's list is created on its first data id. Duplicate data ids are appended
            // again, both here and in AllDataInstanceIds.
            if (!SheetIdDataInstanceIds.TryGetValue(sheetId, out var ids))
                SheetIdDataInstanceIds.Add(sheetId, ids = new List<int>());
            ids.Add(dataInstanceId);
            AllDataInstanceIds.Add(dataInstanceId);
        }
    }
}
