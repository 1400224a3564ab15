/*
 * Shows the schedule-type reports as a list of report-definition view models and offers commands
 * that create, load, open and export schedules. The list is built from the controller's current
 * schedules, and after every create or load command it is rebuilt so that new schedules or
 * families show up. Header and data families come from the shared families data and fill in only
 * the definitions that have no symbol of their own. Every command catches and logs its own
 * exceptions, so a failure leaves the list as it was.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using DraneDex.Controllers;
using DraneDex.Helpers.Common.Comparer;
using DraneDex.Helpers.Common.Filters;
using DraneDex.Model.Elements.Reports;
using DraneDex.Model.Interfaces.Common;
using DraneDex.Model.Interfaces.Enums.Reports;
using DraneDex.Model.Interfaces.Reports;
using DraneDex.RevitManagers.Reports;
using DraneDex.ServicePrograms.Logger;

namespace DraneDex.UI.MainWindow.Reports.ViewModel
{
    public class ScheduleReportsViewModel : BaseReportsViewModel
    {
        /// <summary>
        /// The flag is set before the list is first built, and the current schedule is chosen only
        /// after the list exists.
        /// </summary>
        public ScheduleReportsViewModel() : base()
        {
            this.IsScheduleReport = true;
            this.SetReportDefinitionViewModels();
            this.SetCurrentSchedule();
        }

        protected override void SetReportDefinitionViewModels()
        {
            // Report definitions are derived from the schedules currently known to the schedule
            // controller, then wrapped in view models by the base overload.
            List<ISchedule> schedules = SytaDorController.ScheduleController.Schedules;
            List<IReportDefinition> reportDefinitions = SytaDorController.ReportDirector.GetScheduleReportDefinitions(schedules);
            this.SetReportDefinitionViewModels(reportDefinitions);
        }

        protected override void SetReportFamilies()
        {
            // A missing family list fails here at once rather than later when a definition looks
            // up its default family.
            this.HeaderFamilies = SytaDorController.RevitFamiliesData.ScheduleReportHeaderFamilies ??
                                     throw new NullReferenceException();
            this.DataFamilies = SytaDorController.RevitFamiliesData.ScheduleReportDataFamilies ??
                                  throw new NullReferenceException();
        }

        protected override void CheckReportVersions()
        {
            // Every schedule family, header or data, is checked against this one version string.
            string version = "1.3.0";
            // Duplicates are removed before ToDictionary because it throws on a repeated key, for
            // example a family that is in both the header and the data list. Nulls are dropped
            // because a null key also throws.
            var headerAndDataFamilies = SytaDorController.RevitFamiliesData.ScheduleReportHeaderFamilies.Concat(SytaDorController.RevitFamiliesData.ScheduleReportDataFamilies)
                .Distinct(new ObjectComparer<IRevitFamily>())
                .Where(n => n != null)
                .ToDictionary(n => n, n => version);

            ReportVersionController.CheckFamilyVersion(headerAndDataFamilies, ReportType.Schedule);
        }

        protected override void SetHeaderFamily(ReportDefinitionViewModel reportDefinitionViewModel)
        {
            // A definition that already has a header symbol keeps it, so only definitions without
            // one get a default family.
            if (reportDefinitionViewModel.ReportDefinition.HeaderSymbol != null)
                return;

            // The default is the first header family that passes the schedule spec filter strings
            // combined with FilterMode.And.
            reportDefinitionViewModel.HeaderFamily = this.HeaderFamilies.GetFirstFilteredElement<IRevitFamily>(
                FilterMode.And,
                ReportDefinition.SchedulesSpecFilterStrings);
        }

        protected override void SetDataFamily(ReportDefinitionViewModel reportDefinitionViewModel)
        {
            // Same rule as the header: an existing data symbol is never replaced.
            if (reportDefinitionViewModel.ReportDefinition.DataSymbol != null)
                return;

            reportDefinitionViewModel.DataFamily = this.DataFamilies.GetFirstFilteredElement<IRevitFamily>(
                FilterMode.And,
                ReportDefinition.SchedulesSpecFilterStrings);
        }

        public ICommand CreateDefaultSpecificationCommand
        {
            get
            {
                // Each read of the property builds a new handler, and it can always execute.
                var command = new Helpers.Common.CommandHandler
                {
                    CanExecuteFunc = () => true,
                    CommandAction = () =>
                    {
                        try
                        {
                            // If creation throws, the catch below logs it and the selection and
                            // list stay unchanged.
                            ISchedule createdSchedule = SytaDorController.ScheduleController.CreateDefaultSpecificationSchedule();
                            // The new schedule becomes the only selected element, replacing any
                            // earlier selection, before the list is rebuilt.
                            SytaDorController.SelectedElementsIds = new List<int> {createdSchedule.Id};
                            this.SetReportDefinitionViewModels();
                        }
                        catch (Exception exception)
                        {
                            Logger.Error(exception);
                        }
                    }
                };

                return command;
            }
        }

        public ICommand CreatePanelsSpecificationCommand
        {
            get
            {
                var command = new Helpers.Common.CommandHandler
                {
                    CanExecuteFunc = () => true,
                    CommandAction = () =>
                    {
                        try
                        {
                            // Same flow as the default specification command, but it creates the
                            // panels specification schedule.
                            ISchedule createdSchedule = SytaDorController.ScheduleController.CreatePanelsSpecificationSchedule();
                            SytaDorController.SelectedElementsIds = new List<int> {createdSchedule.Id};
                            this.SetReportDefinitionViewModels();
                        }
                        catch (Exception exception)
                        {
                            Logger.Error(exception);
                        }
                    }
                };

                return command;
            }
        }

        public ICommand CreateDefaultCablesCommand
        {
            get
            {
                var command = new Helpers.Common.CommandHandler
                {
                    CanExecuteFunc = () => true,
                    CommandAction = () =>
                    {
                        try
                        {
                            // Same flow again, creating the default cables schedule.
                            ISchedule createdSchedule = SytaDorController.ScheduleController.CreateDefaultCablesSchedule();
                            SytaDorController.SelectedElementsIds = new List<int> {createdSchedule.Id};
                            this.SetReportDefinitionViewModels();
                        }
                        catch (Exception exception)
                        {
                            Logger.Error(exception);
                        }
                    }
                };

                return command;
            }
        }

        public override ICommand LoadDefaultReportScheduleCommand
        {
            get
            {
                var command = new Helpers.Common.CommandHandler
                {
                    CanExecuteFunc = () => true,
                    CommandAction = () =>
                    {
                        try
                        {
                            // Families are loaded first and the cached schedule report family
                            // lists are refreshed next, so the rebuilt list sees the newly loaded
                            // families.
                            SytaDorController.FamilyLoader.LoadDefaultScheduleReportFamilies();
                            SytaDorController.RevitFamiliesData.RefreshScheduleReportFamilies();
                            this.SetReportDefinitionViewModels();
                        }
                        catch (Exception exception)
                        {
                            Logger.Error(exception);
                        }
                    }
                };

                return command;
            }
        }

        public ICommand GoToScheduleCommand
        {
            get
            {
                // Enabled only when exactly one definition is selected; a null selection gives
                // null, which is not 1, so the command stays disabled.
                var command = new Helpers.Common.CommandHandler
                {
                    CanExecuteFunc = () => this.SelectedReportDefinitionViewModels?.Count == 1,
                    CommandAction = () =>
                    {
                        try
                        {
                            // It opens the current definition, not the selection item itself.
                            SytaDorController.ReportDirector.GoToSchedule(CurrentReportDefinitionViewModel.ReportDefinition);
                        }
                        catch (Exception exception)
                        {
                            Logger.Error(exception);
                        }
                    }
                };

                return command;
            }
        }

        public ICommand ConvertToExcelCommand
        {
            get
            {
                var command = new Helpers.Common.CommandHandler
                {
                    CanExecuteFunc = () => true,
                    CommandAction = () =>
                    {
                        try
                        {
                            // The selection is wrapped lazily and passed on unevaluated. A null
                            // selection makes Select throw ArgumentNullException, which the catch
                            // logs.
                            IEnumerable<IReportDefinition> reportDefinitions = SelectedReportDefinitionViewModels
                                .Select(n => n.ReportDefinition);
                            SytaDorController.ReportDirector.ConvertToExcel(reportDefinitions);
                        }
                        catch (Exception exception)
                        {
                            Logger.Error(exception);
                        }
                    }
                };

                return command;
            }
        }
    }
}
