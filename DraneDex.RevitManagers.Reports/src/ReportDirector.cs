/*
 * Carries out report actions against the current Revit document held by DocumentController.
 * Navigation methods resolve an element id to a schedule or sheet, make it the active view, and
 * then invoke the main-window close action. Export and table methods read schedule lines through
 * ScheduleHelper and pass them to ExcelConverter or CreateDataTable. Create, delete, refresh and
 * symbol updates are delegated to the builder that ReportHelper returns for the definition.
 */
using System.Data;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using DraneDex.Controllers;
using DraneDex.Controllers.ExcelConverter;
using DraneDex.Model.Interfaces.Reports;
using DraneDex.RevitData;
using DraneDex.Helpers.Revit.Schedules;
using DraneDex.RevitManagers.Reports.Helpers;

namespace DraneDex.RevitManagers.Reports
{
    public class ReportDirector : AbstractReportDirector
    {
        public override void GoToSchedule(IReportDefinition reportDefinition)
        {
            var document = DocumentController.Document;
            var ownerid = new ElementId(reportDefinition.Owner.Id);
            var element = document.GetElement(ownerid);

            // A missing element or one that is not a schedule fails this pattern, so the view
            // stays as it is and the window stays open.
            if (!(element is ViewSchedule schedule))
                return;

            // The view is switched before the window closes, so the user lands on the schedule.
            DocumentController.UIDocument.ActiveView = schedule;
            SytaDorController.CloseMainWindowAction();
        }

        public override void ConvertToExcel(IReportDefinition reportDefinition)
        {
            // An unsaved document has an empty PathName, so null is passed as the directory
            // instead of calling GetDirectoryName.
            var directory = string.IsNullOrEmpty(DocumentController.Document.PathName)
                ? null
                : Path.GetDirectoryName(DocumentController.Document.PathName);

            var view = DocumentController.GetElementAs<ViewSchedule>(reportDefinition.Owner.Id);
            // The same flag pair is used here, in the batch export and in GetScheduleDataTable, so
            // all three read the schedule the same way.
            var schedulelines = ScheduleHelper.GetScheduleLines(view, true, true);

            ExcelConverter.ConvertFromTxt(schedulelines, directory, reportDefinition.Title);
        }

        public override void ConvertToExcel(IEnumerable<IReportDefinition> reportDefinition)
        {
            var directory = string.IsNullOrEmpty(DocumentController.Document.PathName)
                ? null
                : Path.GetDirectoryName(DocumentController.Document.PathName);

            // Owner names become dictionary keys, so two definitions whose owners share a name
            // make ToDictionary throw.
            var schedules = reportDefinition.ToDictionary(n => n.Owner.Name,
                n => DocumentController.GetElementAs<ViewSchedule>(n.Owner.Id));

            var schedulelines = schedules.ToDictionary(n => n.Key,
                n => ScheduleHelper.GetScheduleLines(n.Value, true, true));

            // The workbook is named after the document, for example "Plant.rvt" gives "Plant".
            var title = Path.GetFileNameWithoutExtension(DocumentController.Document.Title);
            ExcelConverter.ConvertFromTxt(schedulelines, directory, title);
        }

        public override void CreateReport(IReportDefinition reportDefinition)
        {
            ReportHelper.GetReportBuilder(reportDefinition).CreateReport();
        }

        public override void DeleteReport(IReportDefinition reportDefinition)
        {
            ReportHelper.GetReportBuilder(reportDefinition).DeleteReport();
        }

        public override void OpenReport(int sheetId)
        {
            var document = DocumentController.Document;
            if (!(document.GetElement(new ElementId(sheetId)) is ViewSheet sheet)) return;

            DocumentController.UIDocument.ActiveView = sheet;
            SytaDorController.CloseMainWindowAction();
        }

        public override void OpenReport(IReportDefinition reportDefinition)
        {
            // A definition that has not been created has no sheets to open.
            if (!reportDefinition.IsCreated) return;
            var document = DocumentController.Document;
            var sheetids = reportDefinition.Report.SheetInstanceIds;
            // The lowest id that resolves to a sheet wins: ids 512, 300 and 410, with 300 not a
            // sheet, give 410; with no match FirstOrDefault yields 0.
            var sheetid = sheetids.OrderBy(n => n).FirstOrDefault(n => document.GetElement(new ElementId(n)) is ViewSheet);
            // The type check runs again because the fallback id of 0 did not come from a sheet
            // match.
            if (!(document.GetElement(new ElementId(sheetid)) is ViewSheet sheet)) return;

            DocumentController.UIDocument.ActiveView = sheet;
            SytaDorController.CloseMainWindowAction();
        }

        public override void RefreshReport(IReportDefinition reportDefinition)
        {
            ReportHelper.GetReportBuilder(reportDefinition).RefreshReport();
        }
        public override void SetReportSymbols(IReportDefinition reportDefinition, IReportDefinition settingReportDefinition)
        {
            ReportHelper.GetReportBuilder(reportDefinition).SetReportSymbols(settingReportDefinition);
        }

        public override DataTable GetScheduleDataTable(IReportDefinition reportDefinition)
        {
            var view = DocumentController.GetElementAs<ViewSchedule>(reportDefinition.Owner.Id);
            var schedulelines = ScheduleHelper.GetScheduleLines(view, true, true);

            return CreateDataTable(schedulelines);
        }
    }
}
