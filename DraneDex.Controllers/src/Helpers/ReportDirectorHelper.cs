/*
 * Builds a report for a report definition by scanning the sheets that share the definition owner's
 * id. It sorts each sheet's annotation instances into header or data instance ids by their
 * symbol's function code. Sheets that end up with either kind are registered as report sheets, and
 * the finished report is stored on the definition. Other helpers map a schedule or electrical
 * panel element to its report type and layout direction, and map report error values to dialog
 * texts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DraneDex.Model.Elements.Reports;
using DraneDex.Model.Interfaces.Common;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Enums;
using DraneDex.Model.Interfaces.Enums.Reports;
using DraneDex.Model.Interfaces.Reports;
using DraneDex.Resources.Common.Revit;
using DraneDex.Resources.Common.UserInterface;

namespace DraneDex.Controllers.Helpers
{
    public class ReportDirectorHelper
    {
        private static readonly List<string> HeaderCodeFunctions = new List<string>
        {
            CodeFunction.ReportPanelScheduleHeader,
            CodeFunction.ReportScheduleHeader
        };

        private static readonly List<string> DataCodeFunctions = new List<string>
        {
            CodeFunction.ReportPanelScheduleData,
            CodeFunction.ReportScheduleData
        };

        private static readonly Dictionary<ReportError, string> ReportErrors = new Dictionary<ReportError, string>
        {
            [ReportError.NotSelectedHeaderSymbol] = DialogTexts.ErrorReportNotSelectedHeaderSymbol,
            [ReportError.NotSelectedDataSymbol] = DialogTexts.ErrorReportNotSelectedDataSymbol,
            [ReportError.NotSelectedFirstSheet] = DialogTexts.ErrorReportNotSelectedFirstSheet,
            [ReportError.NotSelectedNextSheet] = DialogTexts.ErrorReportNotSelectedNextSheet
        };


        public static void AddReportFromProject(ReportDefinition reportDefinition)
        {
            var ownerId = reportDefinition.Owner.Id;

            // A null SheetsData gives an empty list, so the check below returns early and the
            // definition keeps whatever Report it already had.
            var sheets = SytaDorController.SheetsData?.Sheets.Where(n => n.OwnerId == ownerId).ToList() ?? new List<ISheet>();
            // When none of the owner's sheets carries any annotation instance, no report is built
            // or assigned, not even an empty one.
            if (!sheets.SelectMany(n => n.AnnotationInstances).Any()) return;
            var report = new Report(reportDefinition);
            foreach (var sheet in sheets)
            {
                var sheetId = sheet.Id;
                foreach (var revitFamilyInstance in sheet.AnnotationInstances)
                {
                    var codeFunction = revitFamilyInstance.RevitSymbol.CodeFunction;
                    // The header check runs first, and instances whose function code is in neither
                    // list are skipped.
                    if (HeaderCodeFunctions.Contains(codeFunction))
                        report.AddHeaderInstanceId(sheetId, revitFamilyInstance.Id);
                    else if (DataCodeFunctions.Contains(codeFunction))
                        report.AddDataInstanceId(sheetId, revitFamilyInstance.Id);
                }

                // A sheet counts only if the header or data id dictionaries hold its id. For
                // example, a sheet holding only unrelated annotations is not added as a report
                // sheet.
                if (report.SheetIdHeaderInstanceIds.ContainsKey(sheetId) ||
                    report.SheetIdDataInstanceIds.ContainsKey(sheetId))
                    report.AddSheetInstanceId(sheetId);
            }

            reportDefinition.Report = report;
        }

        public static ReportType GetReportType(IElement element)
        {
            // Type patterns never match null, so a null element falls to the default branch and
            // throws.
            switch (element)
            {
                case ISchedule _:
                    return ReportType.Schedule;

                case IElectricalPanel _:
                    return ReportType.PowerPanelDistribution;

                default:
                    // The message is taken from a default-constructed ArgumentOutOfRangeException,
                    // while the parameter name and the rejected element are attached.
                    throw new ArgumentOutOfRangeException("element", element, new ArgumentOutOfRangeException().Message);
            }
        }

        public static Direction GetReportDirection(IElement element)
        {
            switch (element)
            {
                case ISchedule _:
                    // Schedules lay out downward (landscape), panels to the right (portrait).
                    return Direction.Down;

                case IElectricalPanel _:
                    return Direction.Right;

                default:
                    throw new ArgumentOutOfRangeException("element", element, new ArgumentOutOfRangeException().Message);
            }
        }

        public static string GetErrorDescription(ReportError reportError)
        {
            // An error value missing from the map throws, with the enum value's name as the
            // message.
            if (!ReportErrors.TryGetValue(reportError, out var description))
                throw new KeyNotFoundException($"{reportError}");

            return description;
        }
    }
}
