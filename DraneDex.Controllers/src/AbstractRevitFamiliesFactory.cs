/*
 * Collects Revit families into a sorted map keyed by id, skipping any family whose id is already
 * stored, and exposes report and sheet family lists that subclasses supply. The report list is
 * fetched once and cached. The four group getters filter that cached list by code function, so
 * they see changed families only after RefreshReportFamilies rebuilds it.
 */
using System.Collections.Generic;
using System.Linq;
using DraneDex.Controllers.Helpers;
using DraneDex.Helpers.Common;
using DraneDex.Model.Interfaces.Common;
using DraneDex.Model.Interfaces.Controllers;
using DraneDex.Resources.Common.Revit;

namespace DraneDex.Controllers
{
    public abstract class AbstractRevitFamiliesFactory : IRevitFamiliesFactory
    {
        #region Fields

        /// <summary>
        /// Null until ReportFamilies is first read; RefreshReportFamilies overwrites it.
        /// </summary>
        private List<IRevitFamily> _reportFamilies;

        #endregion


        #region Properties

        /// <summary>
        /// Keyed by family id and kept sorted by it.
        /// </summary>
        protected AbstractRevitFamiliesFactory() => RevitFamilies = new SortedDictionary<int, IRevitFamily>();

        public SortedDictionary<int, IRevitFamily> RevitFamilies { get; }

        #endregion


        #region Methods

        public void AddRevitFamily(IRevitFamily revitFamily) {
            // A duplicate id keeps the family already stored.
            if (!RevitFamilies.ContainsKey(revitFamily.Id))
                RevitFamilies.Add(revitFamily.Id, revitFamily);
        }

        /// <summary>
        /// Families already stored are dropped first; duplicates inside the batch are grouped by id
        /// and the first wins, so ids 4, 7, 4 add the first family with id 4 and the one with id 7.
        /// </summary>
        public void AddRevitFamilies(IEnumerable<IRevitFamily> revitFamilies) =>
            RevitFamilies.AddRange(revitFamilies.Where(n => !RevitFamilies.ContainsKey(n.Id)).GroupBy(n => n.Id).ToDictionary(g => g.Key, g => g.First()));

        public abstract List<IRevitFamily> GetReportFamilies();
        public abstract List<IRevitFamily> GetSheetFamilies();

        #endregion


        #region Properties - Group by Code Function

        /// <summary>
        /// Built on first access and cached; call RefreshReportFamilies after families change,
        /// because the group getters below read this cached list.
        /// </summary>
        public List<IRevitFamily> ReportFamilies => _reportFamilies ?? (_reportFamilies = GetReportFamilies());
        /// <summary>
        /// Rebuilds even if the list was never read, so the next group getter call uses the fresh
        /// list.
        /// </summary>
        public void RefreshReportFamilies() => _reportFamilies = GetReportFamilies();

        /// <summary>
        /// Each of these four getters filters the cached report families by one code function; only
        /// that argument differs.
        /// </summary>
        public List<IRevitFamily> GetScheduleHeaderReportFamilies() => RevitFamilyHelper.GetFamiliesWithCodeFunctionSymbols(ReportFamilies, CodeFunction.ReportScheduleHeader);
        public List<IRevitFamily> GetScheduleDataReportFamilies() => RevitFamilyHelper.GetFamiliesWithCodeFunctionSymbols(ReportFamilies, CodeFunction.ReportScheduleData);
        public List<IRevitFamily> GetPowerPanelHeaderReportFamilies() => RevitFamilyHelper.GetFamiliesWithCodeFunctionSymbols(ReportFamilies, CodeFunction.ReportPanelScheduleHeader);
        public List<IRevitFamily> GetPowerPanelDataReportFamilies() => RevitFamilyHelper.GetFamiliesWithCodeFunctionSymbols(ReportFamilies, CodeFunction.ReportPanelScheduleData);

        #endregion
    }
}
