using DraneDex.Model.Interfaces.Common;
using System.Collections.Generic;

namespace DraneDex.Model.Interfaces.Controllers
{
    /// <summary>
    /// Contract with the same keyed family store as IRevitFamiliesData, but it returns the purpose
    /// groups through Get methods, each giving a list, rather than through properties.
    /// ReportFamilies together with RefreshReportFamilies give one combined report list that can be
    /// refreshed.
    /// </summary>
    public interface IRevitFamiliesFactory
    {
        SortedDictionary<int, IRevitFamily> RevitFamilies { get; }

        void AddRevitFamily(IRevitFamily revitFamily);
        void AddRevitFamilies(IEnumerable<IRevitFamily> revitFamilies);

        List<IRevitFamily> GetSheetFamilies();
        List<IRevitFamily> GetScheduleHeaderReportFamilies();
        List<IRevitFamily> GetScheduleDataReportFamilies();
        List<IRevitFamily> GetPowerPanelHeaderReportFamilies();
        List<IRevitFamily> GetPowerPanelDataReportFamilies();



        List<IRevitFamily> ReportFamilies { get; }

        void RefreshReportFamilies();
    }
}
