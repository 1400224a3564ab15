/*
 * Builds a report from a Revit schedule view. Each text line of the schedule becomes a
 * ScheduleItem whose tab-separated cells fill one data family instance. Header and data types come
 * from saved settings by Id or, without settings, from the first family that passes the schedule
 * filter strings. Data instances are matched to items by position in the cached instance list.
 * Rows are classed as group headers or empty lines by their cell contents, and GetItemSize reports
 * a height only when it exceeds the default.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using DraneDex.Controllers;
using DraneDex.Helpers.Common.Filters;
using DraneDex.Helpers.Revit.Schedules;
using DraneDex.Helpers.Revit.SharedParameters;
using DraneDex.Model.Elements.Reports;
using DraneDex.Model.Interfaces.Common;
using DraneDex.Model.Interfaces.Controllers;
using DraneDex.Model.Interfaces.Enums;
using DraneDex.Model.Interfaces.Enums.Reports;
using DraneDex.Model.Interfaces.Reports;
using DraneDex.Resources.Common.Families;
using DraneDex.RevitData;
using DraneDex.RevitManagers.Reports.Helpers;
using DraneDex.RevitManagers.Reports.ReportFactories.ScheduleSetters;

namespace DraneDex.RevitManagers.Reports.ReportFactories;

public class ScheduleReportFactory : ReportFactory<ScheduleItem>
{
    public ScheduleReportFactory(IElement owner) : base(owner)
    {
    }

    public override IList<ScheduleItem> GetReportItems()
    {
        var scheduleView = DocumentController.GetElementAs<ViewSchedule>(Owner.Id);

        var i = 0;
        var scheduleLines = ScheduleHelper.GetScheduleLines(scheduleView, false, true);

        // The counter i increases once per line, giving 0, 1, 2 and so on. A line "A\tB\t" splits
        // into three cells: "A", "B" and "".
        return scheduleLines
            .Select(n => new ScheduleItem(Owner, i++, n.Split('\t')
                .ToList()))
            .ToList();
    }

    public override void SetReportSymbols(IReportDefinition reportDefinition, IReportDefinition settingReportDefinition)
    {
        reportDefinition.HeaderSymbol = settingReportDefinition != null ?
            SytaDorController.RevitFamiliesData.ScheduleReportHeaderFamilies.SelectMany(n => n.RevitSymbols).FirstOrDefault(n => n.Id == settingReportDefinition.HeaderSymbol?.Id) :
            GetReportHeaderFamily().RevitSymbols.FirstOrDefault();

        reportDefinition.DataSymbol = settingReportDefinition != null ?
            SytaDorController.RevitFamiliesData.ScheduleReportDataFamilies.SelectMany(n => n.RevitSymbols).FirstOrDefault(n => n.Id == settingReportDefinition.DataSymbol?.Id) :
            GetReportDataFamily().RevitSymbols.FirstOrDefault();
    }

    private static IRevitFamily GetReportHeaderFamily()
    {
        return SytaDorElementFilter.GetFirstFilteredElement(SytaDorController.RevitFamiliesData.ScheduleReportHeaderFamilies, FilterMode.And, ReportDefinition.SchedulesSpecFilterStrings);
    }

    private static IRevitFamily GetReportDataFamily()
    {
        return SytaDorElementFilter.GetFirstFilteredElement(SytaDorController.RevitFamiliesData.ScheduleReportDataFamilies, FilterMode.And, ReportDefinition.SchedulesSpecFilterStrings);
    }

    public override void BindHeaderToSource(ReportType reportType, FamilyInstance headerInstance, IElement owner)
    {
        headerInstance.get_Parameter(SytaDorSharedParameters.Id_Owner.Guid)?.Set(owner.Id.ToString());
    }

    public override void BindDataToSource(ReportType reportType, FamilyInstance dataInstance, ScheduleItem reportSource)
    {
        // Every data row is tagged with the factory's Owner rather than the item, so all rows
        // point at the schedule itself.
        dataInstance.get_Parameter(SytaDorSharedParameters.Id_Owner.Guid)?.Set(Owner.Id.ToString());
    }

    public override void SetHeaderParameters(FamilyInstance headerInstance, bool isFirstSheet)
    {
    }

    public override void SetDataParameters(FamilyInstance dataInstance, ScheduleItem source, ReportDataType reportDataType = ReportDataType.Data)
    {
        if (dataInstance == null)
            return;

        ScheduleDataSetter.SetParameters(dataInstance, source, reportDataType);
    }

    public override double GetItemSize(FamilyInstance dataInstance, ViewSheet currentViewSheet)
    {
        var bb = dataInstance.get_BoundingBox(currentViewSheet);
        if (bb == null)
            return double.NaN;
        
        // The height is Max.Y minus Min.Y. With a height of 0.05 and a default of 0.03 the result
        // is 0.05, while any height up to the default gives NaN.
        var size = bb.Max.Y - bb.Min.Y;
        var defaultSize = ReportHelper.GetReportItemSize(dataInstance, Direction.Down);
        return size > defaultSize ? size : double.NaN;
    }

    public override void SetItemSize(FamilyInstance dataInstance, double width)
    {
        ReportHelper.SetReportItemDataWidth(dataInstance, Direction.Down, width);
    }

    public override bool IsGroupHeader(ScheduleItem source)
    {
        // A row is a group header when only its first cell has text. ["Level 1", "", ""]
        // qualifies, but ["", "X"] and ["A", "B"] do not.
        return source.Values.Any() && !string.IsNullOrEmpty(source.Values[0]) && source.Values.Count(n => !string.IsNullOrEmpty(n)) == 1;
    }

    public override bool IsEmpty(ScheduleItem source)
    {
        // A row with no cells is not empty, because Any() fails first.
        return source.Values.Any() && source.Values.All(string.IsNullOrEmpty);
    }

    public override FamilyInstance GetDataInstance(IReport report, ScheduleItem reportSource)
    {
        CurrentReportSourceId = reportSource.Id;
        var allFamilyInstances = AllFamilyInstances(report);

        // The item Id is used directly as a position in the cached list. An Id at or past the end
        // gives null.
        return CurrentReportSourceId < allFamilyInstances.Count
            ? allFamilyInstances.ElementAtOrDefault(CurrentReportSourceId)
            : null;
    }

    public override List<FamilyInstance> GetDataInstances(IReport report, ScheduleItem reportSource)
    {
        // The list always holds exactly one entry, and that entry may be null.
        return new List<FamilyInstance>{GetDataInstance(report, reportSource)};
    }
}
