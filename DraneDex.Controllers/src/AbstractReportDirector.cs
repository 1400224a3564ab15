/*
 * Keeps the in-memory list of report definitions for electrical panels and schedules, creates
 * missing ones on demand, collects errors per definition for a single message box, and stores
 * definition settings as JSON. New definitions come from GetPanelReportDefinitions,
 * GetScheduleReportDefinitions or GetReportDefinition, and each is registered through
 * ReportDirectorHelper.AddReportFromProject before it joins ReportDefinitions. Load then applies
 * saved settings, or default sheet symbols when none are stored, to the definitions already in
 * that list. Save writes them back keyed by owner Id, so definitions must exist before Load to
 * receive their settings. Host-specific work such as creating, opening, refreshing and exporting
 * schedules is left to subclasses.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Newtonsoft.Json;
using System.Windows;
using DraneDex.Controllers.Helpers;
using DraneDex.Helpers.Common;
using DraneDex.Helpers.Common.Comparer;
using DraneDex.Helpers.Common.Filters;
using DraneDex.ServicePrograms;
using DraneDex.Model.Elements.Common;
using DraneDex.Model.Elements.Electrical;
using DraneDex.Model.Elements.Reports;
using DraneDex.Model.Elements.Settings;
using DraneDex.Model.Interfaces.Common;
using DraneDex.Model.Interfaces.Controllers;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Enums;
using DraneDex.Model.Interfaces.Enums.Reports;
using DraneDex.Model.Interfaces.Reports;
using DraneDex.Model.Interfaces.Settings;
using DraneDex.Resources.Common;
using DraneDex.Resources.Common.Revit;

namespace DraneDex.Controllers
{
    public abstract class AbstractReportDirector : IReportDirector, ISaveable
    {
        #region Fields

        /// <summary>
        /// Set only after stored settings were found and applied, so Load keeps retrying until
        /// settings exist; CheckPanelsReportDefinitions clears it to force a reload.
        /// </summary>
        private bool _isLoaded = false;

        #endregion


        #region Properties

        protected AbstractReportDirector() {
            ReportDefinitions = new List<IReportDefinition>();
            ReportErrors = new Dictionary<IReportDefinition, HashSet<ReportError>>();
        }

        /// <summary>
        /// Errors are grouped per definition in a HashSet, so an equal error added twice appears
        /// once; ShowReportErrors empties the dictionary after displaying it.
        /// </summary>
        public Dictionary<IReportDefinition, HashSet<ReportError>> ReportErrors { get; }
        public List<IReportDefinition> ReportDefinitions { get; }

        #endregion


        #region Abstract Methods - Revit

        public abstract void GoToSchedule(IReportDefinition reportDefinition);
        public abstract void ConvertToExcel(IReportDefinition reportDefinition);
        public abstract void ConvertToExcel(IEnumerable<IReportDefinition> reportDefinition);
        public abstract void CreateReport(IReportDefinition reportDefinition);
        public abstract void DeleteReport(IReportDefinition reportDefinition);
        public abstract void OpenReport(int sheetId);
        public abstract void OpenReport(IReportDefinition reportDefinition);

        public abstract void RefreshReport(IReportDefinition reportDefinition);
        public abstract void SetReportSymbols(IReportDefinition reportDefinition, IReportDefinition settingReportDefinition);
        public abstract DataTable GetScheduleDataTable(IReportDefinition reportDefinition);

        #endregion


        #region Methods - Setting

        public List<IReportDefinition> GetPanelReportDefinitions(IList<IElectricalPanel> panels) {
            // Only panels without a power-distribution definition get a new one, laid out to the
            // right; the returned list covers both new and existing definitions for the given
            // panels.
            var newReportDefinition = CreateNewReportDefinitions(panels, ReportType.PowerPanelDistribution, Direction.Right);
            ReportDefinitions.AddRange(newReportDefinition);

            return GetReportDefinitions(ReportType.PowerPanelDistribution, panels);
        }

        public List<IReportDefinition> GetScheduleReportDefinitions(IList<ISchedule> schedules) {
            // New schedule definitions are ordered by title with StringWithNumbersComparer before
            // being appended, so they enter the list in that order; they are laid out downward.
            var newReportDefinition = CreateNewReportDefinitions(schedules, ReportType.Schedule, Direction.Down).OrderBy(n => n.Title, new StringWithNumbersComparer(true));
            ReportDefinitions.AddRange(newReportDefinition);

            return GetReportDefinitions(ReportType.Schedule, schedules);
        }

        /// <summary>
        /// Builds definitions only for elements whose Id matches no owner of an existing definition
        /// of the same type. The owner Ids are captured when this method runs, but the Select is
        /// lazy, so AddReportFromProject runs only when the caller enumerates the result, here
        /// through AddRange.
        /// </summary>
        private IEnumerable<IReportDefinition> CreateNewReportDefinitions<T>(IEnumerable<T> elements, ReportType reportType, Direction direction) where T : IElement {
            var existReportDefinitionOwnerIds = GetReportDefinitions(reportType).Select(n => n.Owner.Id);
            var newElements = elements.Where(n => !existReportDefinitionOwnerIds.Contains(n.Id));
            var newReportDefinition = newElements.Select(n => {
                var reportDefinition = new ReportDefinition(n, reportType, direction);
                ReportDirectorHelper.AddReportFromProject(reportDefinition); 
                return reportDefinition;
            });

            return newReportDefinition;
        }

        public IReportDefinition GetReportDefinition(IElement element) {
            // Lookup matches on owner Id alone, whatever the report type; on a miss the type and
            // direction come from the element, and the new definition is stored so later calls
            // return the same instance.
            var reportDefinition = ReportDefinitions.FirstOrDefault(n => n.Owner.Id == element.Id);
            if (reportDefinition != null) return reportDefinition;

            var reportType = ReportDirectorHelper.GetReportType(element);
            var direction = ReportDirectorHelper.GetReportDirection(element);
            var newReportDefinition = new ReportDefinition(element, reportType, direction);
            ReportDirectorHelper.AddReportFromProject(newReportDefinition);
            ReportDefinitions.Add(newReportDefinition);
            return newReportDefinition;
        }

        public void AddReportError(IReportDefinition reportDefinition, ReportError reportError) {
            if (ReportErrors.TryGetValue(reportDefinition, out var values))
                values.Add(reportError);
            else
                ReportErrors.Add(reportDefinition, new HashSet<ReportError>() {reportError});
        }

        public void ShowReportErrors() {
            if (ReportErrors.IsEmpty()) return;

            // The description is built before Clear, so each collected error is shown once and
            // then discarded.
            MessageBox.Show(GetReportErrorsDescription());
            ReportErrors.Clear();
        }

        /// <summary>
        /// Each owner's name is followed by a colon and its error descriptions; entries for
        /// different owners are separated by a blank line.
        /// </summary>
        private string GetReportErrorsDescription() =>
            string.Join("\n\n", ReportErrors.Select(n => $"{n.Key.Owner.Name}:{n.Value.Select(ReportDirectorHelper.GetErrorDescription).EnumerableToString("\n\t")}")) ??
            "";

        public List<IReportDefinition> GetReportDefinitions(ReportType reportType) => ReportDefinitions.Where(n => n.ReportType == reportType).ToList();

        /// <summary>
        /// Owners of another element type, or not contained in ownerElements, are excluded.
        /// </summary>
        public List<IReportDefinition> GetReportDefinitions<T>(ReportType reportType, IList<T> ownerElements) where T : IElement =>
            ReportDefinitions.Where(n => n.ReportType == reportType && n.Owner is T element && ownerElements.Contains(element)).ToList();

        #endregion


        #region Methods - ISaveable

        public void Load() {
            if (_isLoaded) return;

            // SettingStorage may be null here, in which case no items load and defaults are
            // applied.
            var reportSettingItems = SytaDorController.SettingStorage?.LoadSettings(AppInfo.SettingTableReports);
            var sheetSymbols = SytaDorController.RevitFamiliesData.SheetFamilies.SelectMany(n => n.RevitSymbols).ToList();
            // A missing or empty settings table leaves the flag unset, so defaults are applied now
            // and a later Load tries the stored settings again.
            if (reportSettingItems != null && reportSettingItems.Any()) {
                SetLoadedValues(reportSettingItems, sheetSymbols);
                _isLoaded = true;
            }
            else {
                SetDefaultValues(sheetSymbols);
            }
        }

        private void SetLoadedValues(List<ISettingItem> reportSettingItems, List<IRevitSymbol> sheetSymbols) {
            foreach (var reportDefinition in ReportDefinitions) {
                // Stored items are matched to definitions by owner Id; definitions without an item
                // keep their current values.
                var settingItem = reportSettingItems.FirstOrDefault(n => n.Id == reportDefinition.Owner.Id);
                if (settingItem == null) continue;
                try {
                    // Save wraps the JSON in double quotes; trimming quote characters from both
                    // ends restores the raw JSON, e.g. "{...}" in quotes becomes {...}.
                    var jsonStringItems = settingItem.Value.Trim('"', '\'');
                    var settingReportDefinition = JsonConvert.DeserializeObject<ReportDefinition>(jsonStringItems);

                    reportDefinition.Title = settingReportDefinition.Title;
                    // Symbols are resolved by Id against the sheet symbols currently available, so
                    // a stored symbol absent from the project becomes null.
                    reportDefinition.FirstSheetSymbol = sheetSymbols.FirstOrDefault(n => n.Id == settingReportDefinition.FirstSheetSymbol?.Id);
                    reportDefinition.NextSheetSymbol = sheetSymbols.FirstOrDefault(n => n.Id == settingReportDefinition.NextSheetSymbol?.Id);

                    // Sizes are rebuilt through the Size constructor from the deserialized values.
                    reportDefinition.FirstSheetFields = new Model.Elements.Common.Size(settingReportDefinition.FirstSheetFields);
                    reportDefinition.NextSheetFields = new Model.Elements.Common.Size(settingReportDefinition.NextSheetFields);
                    
                    reportDefinition.UpdateItemPositions = settingReportDefinition.UpdateItemPositions;

                    SetReportSymbols(reportDefinition, settingReportDefinition);
                }
                catch (JsonReaderException jex) {
                    ServicePrograms.Logger.Logger.Warn(jex.Message);
                }
            }
        }

        private void SetDefaultValues(List<IRevitSymbol> sheetSymbols) {
            foreach (var reportDefinition in ReportDefinitions) {
                // Without stored settings, symbols are the first sheet symbols that pass the A3
                // filter strings in And mode.
                reportDefinition.FirstSheetSymbol = sheetSymbols.GetFirstFilteredElement(FilterMode.And, ReportDefinition.FirstA3FilterStrings);
                reportDefinition.NextSheetSymbol = sheetSymbols.GetFirstFilteredElement(FilterMode.And, ReportDefinition.NextA3FilterStrings);
                // Null is passed as the settings definition because there are no stored values to
                // copy.
                SetReportSymbols(reportDefinition, null);
            }
        }

        public void Save() {
            // Existing items are loaded first so entries for owners not in ReportDefinitions stay
            // in the table when it is saved back.
            var reportSettingItems = SytaDorController.SettingStorage.LoadSettings(AppInfo.SettingTableReports);
            foreach (var reportDefinition in ReportDefinitions) {
                var itemIndex = reportDefinition.Owner.Id;
                // The quotes added here are the ones SetLoadedValues trims off again.
                var jsonString = "\"" + JsonConvert.SerializeObject(reportDefinition) + "\"";
                var reportSettingItem = reportSettingItems.FirstOrDefault(n => n.Id == itemIndex);
                if (reportSettingItem == null)
                    reportSettingItems.Add(new SettingItem(itemIndex, jsonString));
                else
                    reportSettingItem.Value = jsonString;
            }

            SytaDorController.SettingStorage.SaveSettings(AppInfo.SettingTableReports, reportSettingItems);
        }

        public void CheckPanelsReportDefinitions() {
            // Only power panels count; nothing happens if there are none or if power-distribution
            // definitions already exist.
            var electricalPanels = ElectricalData.ElectricalPanels.Where(n => n.IsPower).ToList();
            if (electricalPanels.IsEmpty() || ReportDefinitions.Any(n => n.ReportType == ReportType.PowerPanelDistribution)) return;

            GetPanelReportDefinitions(electricalPanels);
            // Clearing the flag makes Load run again so stored settings reach the newly created
            // panel definitions.
            _isLoaded = false;
            Load();
        }

        #endregion


        #region Methods - Data Table

        /// <summary>
        /// The first line gives tab-separated column names and each later line one row, e.g. "A\tB"
        /// and "1\t2" give columns A and B with one row 1, 2; an empty list yields an empty table.
        /// </summary>
        public DataTable CreateDataTable(List<string> lines) {
            var dataTable = new DataTable();
            if (lines.IsEmpty()) return new DataTable();

            var header = lines.ElementAt(0).Split('\t');
            //columns
            foreach (var column in header) dataTable.Columns.Add(new DataColumn(column));
            for (var i = 1; i < lines.Count; i++) {
                var values = dataTable.NewRow().ItemArray = lines[i].Split('\t').ToArray();
                dataTable.Rows.Add(values);
            }

            return dataTable;
        }

        #endregion
    }
}
