/*
 * Contract that manages report definitions: it lists them, finds those for panels, schedules, a
 * report type or a single element, and drives the creation, refresh, deletion, opening and Excel
 * export of each. Through ISaveable its state is persisted with Save and Load. Errors are gathered
 * per definition through AddReportError and shown together by ShowReportErrors.
 */
using DraneDex.Model.Interfaces.Common;
using DraneDex.Model.Interfaces.Devices;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Reports;
using DraneDex.ServicePrograms.Logger;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using DataTable = System.Data.DataTable;
using DraneDex.Model.Interfaces.Enums.Reports;

namespace DraneDex.Model.Interfaces.Controllers
{
    public interface IReportDirector : ISaveable
    {
        /// <summary>
        /// The values are HashSets, so an error equal to one already recorded for the same
        /// definition is kept only once.
        /// </summary>
        Dictionary<IReportDefinition, HashSet<ReportError>> ReportErrors { get; }

        List<IReportDefinition> ReportDefinitions { get; }

        /// <summary>
        /// Takes the panels as an IList and returns the definitions that belong to them.
        /// </summary>
        List<IReportDefinition> GetPanelReportDefinitions(IList<IElectricalPanel> panels);

        List<IReportDefinition> GetScheduleReportDefinitions(IList<ISchedule> schedules);

        /// <summary>
        /// Filters the definitions down to those of one ReportType.
        /// </summary>
        List<IReportDefinition> GetReportDefinitions(ReportType reportType);

        /// <summary>
        /// Looks up the single definition tied to the given element.
        /// </summary>
        IReportDefinition GetReportDefinition(IElement element);

        /// <summary>
        /// Adds reports errors to the list.
        /// </summary>
        /// <param name="reportDefinition">IReport.</param>
        /// <param name="reportError">ReportError.</param>
        void AddReportError(IReportDefinition reportDefinition, ReportError reportError);

        /// <summary>
        /// Displays reports errors on a window.
        /// </summary>
        void ShowReportErrors();

        void ConvertToExcel(IReportDefinition reportDefinition);
        /// <summary>
        /// Batch overload that exports several definitions in one call.
        /// </summary>
        void ConvertToExcel(IEnumerable<IReportDefinition> reportDefinition);

        void CreateReport(IReportDefinition reportDefinition);

        void DeleteReport(IReportDefinition reportDefinition);

        /// <summary>
        /// Get revit element and get it schedule on report
        /// </summary>
        void GoToSchedule(IReportDefinition reportDefinition);

        /// <summary>
        /// Opens a report either by the id of its sheet or, in the next overload, from its
        /// definition.
        /// </summary>
        void OpenReport(int sheetId);
        void OpenReport(IReportDefinition reportDefinition);

        void RefreshReport(IReportDefinition reportDefinition);


        /// <summary>
        /// Checks the reports panel reports definitions.
        /// </summary>
        void CheckPanelsReportDefinitions();

        /// <summary>
        /// Same type as the DataTable alias in the usings; it returns the schedule content of a
        /// definition in tabular form.
        /// </summary>
        System.Data.DataTable GetScheduleDataTable(IReportDefinition reportDefinition);
    }
}
