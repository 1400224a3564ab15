/*
 * Drives the panel reports, delete-old-reports and schedule reports view models over a Document
 * registered with DocumentController. SytaDorController is built on a factory that adds the report
 * director, report families, sheets data and schedule controller to the non-Revit services. SetUp
 * adds a test network, a title block, and two annotation families marked as panel report header
 * and data, which the view models take as their defaults. Commands that would show the progress
 * window are checked only through CanExecute. TearDown clears the setting storage, the
 * close-window hook and ElectricalData, so no test sees another's state.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using DraneDex.Controllers;
using DraneDex.Controllers.NonRevit;
using DraneDex.Helpers.Common;
using DraneDex.Helpers.Revit.SharedParameters;
using DraneDex.Model.Elements.Electrical;
using DraneDex.Model.Elements.Reports;
using DraneDex.Model.Elements.Settings;
using DraneDex.Model.Interfaces.Controllers;
using DraneDex.Model.Interfaces.Enums;
using DraneDex.Model.Interfaces.Enums.Reports;
using DraneDex.Model.Interfaces.Settings;
using DraneDex.Resources.Common;
using DraneDex.Resources.Common.Families;
using DraneDex.Resources.Common.Revit;
using DraneDex.Resources.Common.Revit.SharedParameters;
using DraneDex.RevitData;
using DraneDex.RevitManager.DataConverters.Common;
using DraneDex.RevitManagers.Families;
using DraneDex.RevitManagers.Reports;
using DraneDex.RevitManagers.Schedules;
using DraneDex.RevitManagers.SharedParameters.SharedParametersChecking;
using DraneDex.Tests.Engine;
using DraneDex.Tests.RevitManagers;
using DraneDex.UI.MainWindow.Reports.ViewModel;
using Newtonsoft.Json;
using NUnit.Framework;

namespace DraneDex.Tests.Reports
{
    /// <summary>
    /// 044's reports view models on a stand-in document with 031's report director: a panel's
    /// report chosen, created, refreshed, previewed and opened; with none chosen, none to refresh;
    /// its settings copied to another; old-format report sheets listed and deleted; schedules'
    /// reports listed, a new specification's among them, and the chosen schedule opened. The
    /// create and refresh commands show 048's progress window (WPF) around each director call, so
    /// those calls are made here on the definitions the view model selected.
    /// </summary>
    [TestFixture]
    public class ReportsViewModelTests
    {
        /// <summary>
        /// The non-host services with the report director, report families, sheets and schedules
        /// that 026's ControllersFactory gives.
        /// </summary>
        private class ReportsControllersFactory : NonRevitControllersFactory, IControllersFactory
        {
            /// <summary>
            /// Each member hides the base one with new; re-listing IControllersFactory makes calls
            /// through the interface map to these members instead of the base ones.
            /// </summary>
            public new IReportDirector CreateReportDirector() => new ReportDirector();
            public new IRevitFamiliesData CreateRevitFamiliesData() => new RevitFamiliesData(new RevitFamiliesFactory());
            public new ISheetsData CreateSheetsData() => new SheetsDataConverter().Create();
            public new IScheduleController CreateScheduleController() => new ScheduleController();
        }

        private Document _document;
        private TestNetwork _network;
        /// <summary>
        /// The symbols added in SetUp, whose ids the tests compare with what the view models
        /// choose.
        /// </summary>
        private FamilySymbol _sheetSymbol, _headerSymbol, _dataSymbol;

        [SetUp]
        public void SetUp()
        {
            StartConfiguration.IsRevitMode = false;
            SytaDorController.Create(new ReportsControllersFactory(), null, nameof(ReportsViewModelTests));
            _document = new Document(new Application("2022"), "Project");
            DocumentController.Create(_document);
            // The settings (report settings among them) stay in memory: the document's setting
            // family is 019's placeholder, without the tables of the real template.
            SytaDorController.SettingStorage = null;
            // This first check runs before any report family exists; the schedule test calls it
            // again after adding specification families and expects true.
            ElectricalManager.Check(_document);
            _network = new TestNetwork();
            // One title block, given the size arguments 0.35 and 0.3, serves as both the first and
            // the next sheet symbol of each report.
            _sheetSymbol = ReportDirectorTests.AddTitleBlock(_document, 0.35, 0.3);
            _sheetSymbol.Category = _sheetSymbol.Family.FamilyCategory;
            // The header family carries the panel-name text parameter and the data family the
            // designation one, which the refresh below rewrites.
            _headerSymbol = AddReportFamily("Report_Header", CodeFunction.ReportPanelScheduleHeader, ParametersAnnotation.PanelName);
            _dataSymbol = AddReportFamily("Report_Data", CodeFunction.ReportPanelScheduleData, ParametersAnnotation.Designation);
        }

        [TearDown]
        public void TearDown()
        {
            SytaDorController.SettingStorage = null;
            SytaDorController.CloseMainWindowAction = null;
            ElectricalData.Destroy();
        }

        [Test]
        public void PanelReportIsCreatedRefreshedAndOpenedFromThePanelReportsViewModel()
        {
            // The designation is given a value before the report exists, so that its change to
            // "L1-lights" can be seen after refresh.
            _network.C1.CircuitDesignation = "L1";
            var viewModel = new PanelReportsViewModel();

            // Each power panel has its report, set up with the document's report families and title block.
            Assert.That(viewModel.ReportDefinitionViewModels.Select(n => n.ReportDefinition.Owner), Is.EqualTo(new[] { _network.P1, _network.P2 }));
            // Index 1 follows the owner order asserted just above.
            var p2 = viewModel.ReportDefinitionViewModels[1];
            Assert.That(new[] { p2.HeaderSymbol, p2.DataSymbol, p2.FirstSheetSymbol, p2.NextSheetSymbol }.Select(n => n.Id),
                Is.EqualTo(new[] { _headerSymbol, _dataSymbol, _sheetSymbol, _sheetSymbol }.Select(n => n.Id.IntegerValue)));
            viewModel.SelectedItems = new List<object> { p2 };
            viewModel.CurrentReportDefinitionViewModel = p2;
            // The item is selected and current but has no report yet, so create is enabled and
            // refresh is not.
            Assert.That((viewModel.CreateReportCommand.CanExecute(null), viewModel.RefreshReportCommand.CanExecute(null)), Is.EqualTo((true, false)));

            SytaDorController.ReportDirector.CreateReport(viewModel.SelectedReportDefinitionViewModels.Single().ReportDefinition);

            var report = p2.ReportDefinition.Report;
            // The data instances give one owner id per data row, in row order.
            Assert.That(report.SheetInstanceIds, Has.Count.EqualTo(2));
            Assert.That(report.AllDataInstanceIds.Select(n => Instance(n).get_Parameter(SytaDorSharedParameters.Id_Owner.Guid).AsString()),
                Is.EqualTo(new[] { "201", "202", "203" }));
            // Once the report exists the enablement flips: create is off and refresh is on.
            Assert.That((viewModel.CreateReportCommand.CanExecute(null), viewModel.RefreshReportCommand.CanExecute(null)), Is.EqualTo((false, true)));

            _network.C1.CircuitDesignation = "L1-lights";
            // Refresh rewrites the existing data instance in place, so the same id at index 0 now
            // shows the new designation.
            SytaDorController.ReportDirector.RefreshReport(viewModel.SelectedReportDefinitionViewModels.Single().ReportDefinition);
            Assert.That(Instance(report.AllDataInstanceIds[0]).LookupParameter(ParametersAnnotation.Designation).AsString(), Is.EqualTo("L1-lights"));

            // The preview lists the report's sheets and shows the first; the one chosen opens and the
            // window closes (OpenReportCommand first disposes the preview, whose controls are WPF's).
            viewModel.IsSelectedReportPreviewTab = true;
            Assert.That((viewModel.ReportSheetIds, viewModel.ShowedSheetId), Is.EqualTo((report.SheetInstanceIds, report.SheetInstanceIds[0])));
            var closed = false;
            // The window-closing hook only records the call; TearDown sets it back to null.
            SytaDorController.CloseMainWindowAction = () => closed = true;
            viewModel.CurrentSheetId = report.SheetInstanceIds[1];
            Assert.That(viewModel.OpenReportCommand.CanExecute(null), Is.True);
            SytaDorController.ReportDirector.OpenReport(viewModel.CurrentSheetId);
            // The second sheet, not the first one shown in the preview, becomes the active view,
            // and the close hook ran.
            Assert.That((_document.ActiveView?.Id.IntegerValue, closed), Is.EqualTo((report.SheetInstanceIds[1], true)));

            // Resolves an integer id to a family instance in the document; the cast throws if the
            // id belongs to an element of another type.
            FamilyInstance Instance(int id) => (FamilyInstance)_document.GetElement(new ElementId(id));
        }

        [Test]
        public void PanelReportsMadeAfterStoredSettingsWereLoadedTakeTheirStoredSettings()
        {
            // The stored definition has a distinctive title, so the assertion can tell it from a
            // freshly made one.
            var stored = new ReportDefinition(_network.P2, ReportType.PowerPanelDistribution, Direction.Right) { Title = "Stored" };
            var storage = new NonRevitSettingStorage();
            // The definition is serialized to JSON, wrapped in quotes as the row's value, and
            // keyed by the owner's id in the reports table.
            storage.SaveSettings(AppInfo.SettingTableReports, new List<ISettingItem> { new SettingItem(_network.P2.Id, "\"" + JsonConvert.SerializeObject(stored) + "\"") });
            // The storage is swapped in only for this test, since SetUp leaves settings in memory.
            SytaDorController.SettingStorage = storage;
            try
            {
                // The stored settings are loaded before any panel report exists, then the panels' reports are made.
                SytaDorController.ReportDirector.Load();
                SytaDorController.ReportDirector.CheckPanelsReportDefinitions();

                // The definition made by the check must carry the stored title, which holds only
                // because Load ran first.
                Assert.That(SytaDorController.ReportDirector.GetReportDefinition(_network.P2).Title, Is.EqualTo("Stored"));
            }
            finally
            {
                // Saving an empty list overwrites the reports table this test wrote, even when an
                // assertion above has failed.
                storage.SaveSettings(AppInfo.SettingTableReports, new List<ISettingItem>());
            }
        }

        [Test]
        public void AnEmptyReportSelectionLeavesRefreshDisabled()
        {
            var viewModel = new PanelReportsViewModel();
            // The selection is empty and no current item is set.
            viewModel.SelectedItems = new List<object>();

            Assert.That(viewModel.RefreshReportCommand.CanExecute(null), Is.False);
        }

        [Test]
        public void ReportSettingsOpenBeforeAnyReportIsSelected()
        {
            var viewModel = new PanelReportsViewModel();

            // Runs with nothing selected or current, and must open the overview instead of
            // failing.
            viewModel.ReportSettingsCommand.Execute(null);

            Assert.That(viewModel.OverviewReportIsOpen, Is.True);
        }

        [Test]
        public void ReportSettingsCopiedFromOneReportArePastedIntoTheSelectedOnes()
        {
            // A second header family, so that choosing it differs from the default set up in
            // SetUp.
            var otherHeader = AddReportFamily("Report_Header_2", CodeFunction.ReportPanelScheduleHeader, ParametersAnnotation.PanelName);
            var viewModel = new PanelReportsViewModel();
            var (p1, p2) = (viewModel.ReportDefinitionViewModels[0], viewModel.ReportDefinitionViewModels[1]);

            // A family chosen for P2's header gives its type to P2's report.
            p2.HeaderFamily = viewModel.HeaderFamilies.Single(n => n.Name == "Report_Header_2");
            // Setting HeaderFamily on the item view model writes that family's symbol into its
            // ReportDefinition.
            Assert.That(p2.ReportDefinition.HeaderSymbol.Id, Is.EqualTo(otherHeader.Id.IntegerValue));
            viewModel.SelectedItems = new List<object> { p2 };
            viewModel.CurrentReportDefinitionViewModel = p2;
            // The copy takes its settings from the current item, p2.
            viewModel.CopyReportSettingsCommand.Execute(null);

            viewModel.SelectedItems = new List<object> { p1 };
            // The paste targets the selection, now p1 alone. p1 takes the copied header and ends
            // with the same data symbol, the one both already used.
            viewModel.PasteReportSettingsCommand.Execute(null);
            Assert.That((p1.HeaderFamily.Name, p1.ReportDefinition.HeaderSymbol.Id, p1.ReportDefinition.DataSymbol.Id),
                Is.EqualTo(("Report_Header_2", otherHeader.Id.IntegerValue, _dataSymbol.Id.IntegerValue)));
        }

        [Test]
        public void OldFormatReportSheetsAreListedAndDeleted()
        {
            // A report sheet of today (its items name their owner), an old-format one (owned, no
            // owned items) and a sheet of no report.
            new ReportDirector().CreateReport(new ReportDefinition(_network.P2, ReportType.PowerPanelDistribution, Direction.Right)
            {
                HeaderSymbol = ReportDirectorTests.Symbol(_headerSymbol), DataSymbol = ReportDirectorTests.Symbol(_dataSymbol),
                FirstSheetSymbol = ReportDirectorTests.Symbol(_sheetSymbol), NextSheetSymbol = ReportDirectorTests.Symbol(_sheetSymbol)
            });
            var oldSheet = ViewSheet.Create(_document, _sheetSymbol.Id);
            oldSheet.get_Parameter(SytaDorSharedParameters.Id_Owner.Guid).Set("1");
            // A plain sheet with no owner, which must not be listed as old.
            ViewSheet.Create(_document, _sheetSymbol.Id);
            var panelReports = new PanelReportsViewModel();
            Assert.That(panelReports.OldReportSheetsExist, Is.True);
            // The delete command is run on the panel reports view model before the separate
            // DeleteOldReportsViewModel is built.
            panelReports.DeleteOldReportSheetsCommand.Execute(null);

            var viewModel = new DeleteOldReportsViewModel();
            // Only the owned sheet without owned items is listed; the report's sheets and the
            // ownerless sheet are not.
            Assert.That(viewModel.OldReportSheetIds, Is.EqualTo(new[] { oldSheet.Id.IntegerValue }));
            viewModel.SelectedItems = new List<object> { oldSheet.Id.IntegerValue };
            viewModel.DeleteSheetsCommand.Execute(null);

            Assert.That(_document.GetElement(oldSheet.Id), Is.Null);
            // Three sheets remain: the ownerless one plus the two sheets of the report made above.
            Assert.That(new FilteredElementCollector(_document).OfClass(typeof(ViewSheet)).ToElements(), Has.Count.EqualTo(3));
            Assert.That((viewModel.OldReportSheetIds, viewModel.OldReportSheetsExist), Is.EqualTo((new int[0], false)));
            panelReports.CloseDeleteOldReportSheetsCommand.Execute(null);
            // Closing the dialog hides it, and the panel view model reports no old sheets left.
            Assert.That((panelReports.DeleteOldReportSheetsIsOpen, panelReports.OldReportSheetsExist), Is.EqualTo((false, false)));
        }

        [Test]
        public void ScheduleReportsListTheSchedulesAndGoToTheChosenOne()
        {
            // A schedule named Panels is the only schedule before the specification is created.
            var viewSchedule = _document.AddElement(new ViewSchedule { Name = "Panels" });
            AddReportFamily("Report_Spec_Header", CodeFunction.ReportScheduleHeader, "Height");
            AddReportFamily("Report_Spec_Data", CodeFunction.ReportScheduleData, "Height");
            // Check succeeds once specification header and data families, each with a Height text
            // parameter, are present.
            Assert.That(ElectricalManager.Check(_document), Is.True);
            var viewModel = new ScheduleReportsViewModel();
            Assert.That(viewModel.ReportDefinitionViewModels.Select(n => n.ReportDefinition.Owner.Id), Is.EqualTo(new[] { viewSchedule.Id.IntegerValue }));

            // A new specification schedule gets its report and becomes the selected element.
            viewModel.CreateDefaultSpecificationCommand.Execute(null);
            // The new specification is read back as the single selected element id; Single throws
            // if the selection holds any other count.
            var specificationId = SytaDorController.SelectedElementsIds.Single();
            Assert.That(_document.GetElement(new ElementId(specificationId)), Is.InstanceOf<ViewSchedule>());
            // EquivalentTo is used because the test does not fix the order of the two schedules'
            // items.
            Assert.That(viewModel.ReportDefinitionViewModels.Select(n => n.ReportDefinition.Owner.Id), Is.EquivalentTo(new[] { viewSchedule.Id.IntegerValue, specificationId }));

            // Going to the chosen schedule makes it the active view and closes the window.
            var panels = viewModel.ReportDefinitionViewModels.Single(n => n.ReportDefinition.Owner.Id == viewSchedule.Id.IntegerValue);
            viewModel.SelectedItems = new List<object> { panels };
            viewModel.CurrentReportDefinitionViewModel = panels;
            var closed = false;
            SytaDorController.CloseMainWindowAction = () => closed = true;
            viewModel.GoToScheduleCommand.Execute(null);
            // The chosen schedule becomes the active view, and the close hook ran.
            Assert.That((_document.ActiveView, closed), Is.EqualTo((viewSchedule, true)));
        }

        // 031 tests' annotation family, its type marked with the report's code function and the version the reports need.
        private FamilySymbol AddReportFamily(string name, string codeFunction, string textParameter)
        {
            var symbol = ReportDirectorTests.AddAnnotationFamily(_document, name, 0.1, textParameter);
            // Each pair is a parameter name and its string value: the code function marks the
            // report role, and the family version is fixed at 1.3.0.
            foreach (var (parameterName, value) in new[] { (SytaDorNames.Code_Function, codeFunction), (ParametersAnnotation.FamilyVersion, "1.3.0") })
            {
                // Each marker parameter is built by name alone, stored as a string, and set before
                // it is inserted into the symbol.
                var parameter = new Parameter(new InternalDefinition(parameterName), StorageType.String);
                parameter.Set(value);
                symbol.Parameters.Insert(parameter);
            }
            return symbol;
        }
    }
}
