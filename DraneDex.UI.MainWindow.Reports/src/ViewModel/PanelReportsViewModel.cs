/*
 * Provides the power-panel variant of the report view model. The constructor runs in a fixed
 * order: it checks electrical data, marks the report as not a schedule report, builds definition
 * view models for panels whose IsPower is set, then sets the current schedule. Header and data
 * family choices come from the power-panel report families. The default-families command loads
 * those families, refreshes the family data and rebuilds the definitions.
 */
using System;
using System.Linq;
using System.Windows.Input;
using DraneDex.Controllers;
using DraneDex.Helpers.Common;
using DraneDex.Helpers.Common.Comparer;
using DraneDex.Model.Elements.Electrical;
using DraneDex.Model.Interfaces.Common;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Enums.Reports;
using DraneDex.Model.Interfaces.Reports;
using DraneDex.RevitManager.DataConverters.Electrical;
using DraneDex.RevitManagers.Reports;
using DraneDex.ServicePrograms.Logger;

namespace DraneDex.UI.MainWindow.Reports.ViewModel
{
    public class PanelReportsViewModel : BaseReportsViewModel
    {
        #region ViewModel

        public ElectricalData ElectricalData => ElectricalData.Instance;

        public PanelReportsViewModel()
        {
            ElectricalConverter.CheckElectricalData();
            IsScheduleReport = false;
            SetReportDefinitionViewModels();
            SetCurrentSchedule();
        }

        #region BaseViewModel

        protected override void SetReportDefinitionViewModels()
        {
            // Only power panels get report definitions. The filtered list is materialized before
            // it is handed to the report director.
            var powerPanels = ElectricalData.ElectricalPanels.Where(n => n.IsPower).ToList();
            var reportDefinitions = SytaDorController.ReportDirector.GetPanelReportDefinitions(powerPanels);
            SetReportDefinitionViewModels(reportDefinitions);
        }

        protected override void SetReportFamilies()
        {
            // Each family list must be non-null; a null list throws NullReferenceException here
            // instead of failing later when families are picked.
            HeaderFamilies = SytaDorController.RevitFamiliesData.PowerPanelHeaderReportFamilies ?? throw new NullReferenceException();
            DataFamilies = SytaDorController.RevitFamiliesData.PowerPanelDataReportFamilies ?? throw new NullReferenceException();
        }

        protected override void CheckReportVersions()
        {
            // Header and data families are merged, duplicates are removed with ObjectComparer and
            // nulls are dropped. Each family is then mapped to the version string "1.3.0" for the
            // PowerPanelDistribution check.
            var revitFamilies = SytaDorController.RevitFamiliesData.PowerPanelHeaderReportFamilies
                .Concat(SytaDorController.RevitFamiliesData.PowerPanelDataReportFamilies)
                .Distinct(new ObjectComparer<IRevitFamily>())
                .Where(n => n != null)
                .ToDictionary(n => n, n => "1.3.0");
            ReportVersionController.CheckFamilyVersion(revitFamilies, ReportType.PowerPanelDistribution);
        }

        protected override void SetHeaderFamily(ReportDefinitionViewModel reportDefinitionViewModel)
        {
            // A definition that already has a HeaderSymbol keeps it. Otherwise the first header
            // family is used, or null if the list is empty.
            if (reportDefinitionViewModel.ReportDefinition.HeaderSymbol != null) return;

            reportDefinitionViewModel.HeaderFamily = HeaderFamilies.FirstOrDefault();
        }

        protected override void SetDataFamily(ReportDefinitionViewModel reportDefinitionViewModel)
        {
            // An existing DataSymbol is kept. Otherwise the first data family, or null when there
            // is none, is assigned.
            if (reportDefinitionViewModel.ReportDefinition.DataSymbol != null) return;

            reportDefinitionViewModel.DataFamily = DataFamilies.FirstOrDefault();
        }

        /// <summary>
        /// A new command that can always execute is returned on each read. Definitions are rebuilt
        /// only if both loading and refreshing succeed; any failure is logged.
        /// </summary>
        public override ICommand LoadDefaultReportScheduleCommand => new CommandHandler
        {
            CanExecuteFunc = () => true,
            CommandAction = () =>
            {
                try
                {
                    SytaDorController.FamilyLoader.LoadDefaultPanelReportFamilies();
                    SytaDorController.RevitFamiliesData.RefreshPanelReportFamilies();
                    SetReportDefinitionViewModels();
                }
                catch (Exception e)
                {
                    Logger.Error(e);
                }
            }
        };
        #endregion BaseViewModel

        #endregion ViewModel
    }
}
