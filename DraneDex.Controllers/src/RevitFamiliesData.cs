/*
 * Fronts a families factory: the family dictionary and add calls pass straight through, while five
 * family lists are fetched from the factory on first read and cached in fields. The refresh
 * methods reload chosen caches; report refreshes first call the factory's RefreshReportFamilies so
 * the getters that follow read reloaded data. Adding a family does not touch the cached lists.
 */
using System.Collections.Generic;
using DraneDex.Model.Interfaces.Common;
using DraneDex.Model.Interfaces.Controllers;

namespace DraneDex.Controllers
{
    public class RevitFamiliesData : IRevitFamiliesData
    {
        private readonly IRevitFamiliesFactory _revitFamiliesFactory;

        /// <summary>
        /// Each cache stays null until its property is first read or a refresh fills it.
        /// </summary>
        private List<IRevitFamily> _sheetFamilies;
        private List<IRevitFamily> _scheduleReportHeaderFamilies;
        private List<IRevitFamily> _scheduleReportDataFamilies;
        private List<IRevitFamily> _powerPanelHeaderReportFamilies;
        private List<IRevitFamily> _powerPanelDataReportFamilies;


        public RevitFamiliesData(IRevitFamiliesFactory revitFamiliesFactory)
        {
            _revitFamiliesFactory = revitFamiliesFactory;
        }


        public SortedDictionary<int, IRevitFamily> RevitFamilies => _revitFamiliesFactory.RevitFamilies;


        public void AddRevitFamily(IRevitFamily revitFamily) => _revitFamiliesFactory.AddRevitFamily(revitFamily);
        public void AddRevitFamilies(IEnumerable<IRevitFamily> revitFamilies) => _revitFamiliesFactory.AddRevitFamilies(revitFamilies);

        /// <summary>
        /// If the factory returns null, the next read asks the factory again.
        /// </summary>
        public List<IRevitFamily> SheetFamilies => _sheetFamilies ?? (_sheetFamilies = _revitFamiliesFactory.GetSheetFamilies());
        public List<IRevitFamily> ScheduleReportHeaderFamilies => _scheduleReportHeaderFamilies ?? (_scheduleReportHeaderFamilies = _revitFamiliesFactory.GetScheduleHeaderReportFamilies());
        public List<IRevitFamily> ScheduleReportDataFamilies => _scheduleReportDataFamilies ?? (_scheduleReportDataFamilies = _revitFamiliesFactory.GetScheduleDataReportFamilies());
        public List<IRevitFamily> PowerPanelHeaderReportFamilies => _powerPanelHeaderReportFamilies ?? (_powerPanelHeaderReportFamilies = _revitFamiliesFactory.GetPowerPanelHeaderReportFamilies());
        public List<IRevitFamily> PowerPanelDataReportFamilies => _powerPanelDataReportFamilies ?? (_powerPanelDataReportFamilies = _revitFamiliesFactory.GetPowerPanelDataReportFamilies());

        /// <summary>
        /// Same steps as the three narrower refreshes, with RefreshReportFamilies called once for
        /// both report groups.
        /// </summary>
        public void RefreshAllFamilies()
        {
            _sheetFamilies =  _revitFamiliesFactory.GetSheetFamilies();
            _revitFamiliesFactory.RefreshReportFamilies();
            _scheduleReportHeaderFamilies = _revitFamiliesFactory.GetScheduleHeaderReportFamilies();
            _scheduleReportDataFamilies = _revitFamiliesFactory.GetScheduleDataReportFamilies();
            _powerPanelHeaderReportFamilies = _revitFamiliesFactory.GetPowerPanelHeaderReportFamilies();
            _powerPanelDataReportFamilies = _revitFamiliesFactory.GetPowerPanelDataReportFamilies();
        }

        /// <summary>
        /// Sheet families need no RefreshReportFamilies call before being re-read.
        /// </summary>
        public void RefreshSheetFamilies()
        {
            _sheetFamilies = _revitFamiliesFactory.GetSheetFamilies();
        }

        /// <summary>
        /// Only the schedule caches are reloaded; the power-panel caches keep their lists even
        /// though report families were refreshed in the factory.
        /// </summary>
        public void RefreshScheduleReportFamilies()
        {
            _revitFamiliesFactory.RefreshReportFamilies();
            _scheduleReportHeaderFamilies = _revitFamiliesFactory.GetScheduleHeaderReportFamilies();
            _scheduleReportDataFamilies = _revitFamiliesFactory.GetScheduleDataReportFamilies();
        }

        /// <summary>
        /// Mirror of the schedule refresh; the schedule caches keep their current lists.
        /// </summary>
        public void RefreshPanelReportFamilies()
        {
            _revitFamiliesFactory.RefreshReportFamilies();
            _powerPanelHeaderReportFamilies = _revitFamiliesFactory.GetPowerPanelHeaderReportFamilies();
            _powerPanelDataReportFamilies = _revitFamiliesFactory.GetPowerPanelDataReportFamilies();
        }
    }
}
