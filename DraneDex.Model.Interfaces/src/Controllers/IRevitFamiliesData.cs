using DraneDex.Model.Interfaces.Common;
using System.Collections.Generic;

namespace DraneDex.Model.Interfaces.Controllers
{
    /// <summary>
    /// Contract holding loaded Revit families in a SortedDictionary keyed by integer, so
    /// enumeration runs in ascending key order. It also exposes lists grouped by purpose: sheets,
    /// schedule report header and data, and power panel report header and data. Families are added
    /// one at a time or as a batch. RefreshAllFamilies covers every group, and the other Refresh
    /// methods cover sheets, schedule reports or panel reports alone.
    /// </summary>
    public interface IRevitFamiliesData
    {
        SortedDictionary<int, IRevitFamily> RevitFamilies { get; }

        void AddRevitFamily(IRevitFamily revitFamily);

        void AddRevitFamilies(IEnumerable<IRevitFamily> revitFamilies);

        List<IRevitFamily> SheetFamilies { get; }

        List<IRevitFamily> ScheduleReportHeaderFamilies { get; }

        List<IRevitFamily> ScheduleReportDataFamilies { get; }

        List<IRevitFamily> PowerPanelHeaderReportFamilies { get; }

        List<IRevitFamily> PowerPanelDataReportFamilies { get; }

        void RefreshAllFamilies();

        void RefreshSheetFamilies();

        void RefreshScheduleReportFamilies();

        void RefreshPanelReportFamilies();
    }
}
