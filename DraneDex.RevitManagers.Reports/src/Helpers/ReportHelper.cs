using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using DraneDex.Helpers.Revit.SharedParameters;
using DraneDex.Model.Elements.Reports;
using DraneDex.Model.Interfaces.Common;
using DraneDex.Model.Interfaces.Controllers;
using DraneDex.Model.Interfaces.Enums;
using DraneDex.Model.Interfaces.Enums.Reports;
using DraneDex.Model.Interfaces.Reports;
using DraneDex.RevitData;

namespace DraneDex.RevitManagers.Reports.Helpers;

public static class ReportHelper
{
    /// <summary>
    /// Size parameters of the report annotation families, along the report's direction: rows of
    /// a report that grows down have a height, columns of one that grows right a width.
    /// </summary>
    private const string HeightParameterName = "Height";
    private const string WidthParameterName = "Width";

    /// <summary>
    /// Schedules are built row by row from their lines, panels column by column from their
    /// circuits; other report types have no builder.
    /// </summary>
    public static IReportBuilder GetReportBuilder(IReportDefinition reportDefinition)
    {
        switch (reportDefinition.ReportType)
        {
            case ReportType.Schedule:
                return new ReportBuilder<ScheduleItem>(reportDefinition);
            case ReportType.PowerPanelDistribution:
                return new PowerPanelReportBuilder(reportDefinition);
            default:
                throw new ArgumentOutOfRangeException(nameof(reportDefinition), reportDefinition.ReportType, null);
        }
    }

    /// <summary>
    /// The report's data items in the order they were placed; items deleted from the document
    /// are left out.
    /// </summary>
    public static List<FamilyInstance> GetAllFamilyInstances(IReport report)
    {
        return report.AllDataInstanceIds
            .Select(n => DocumentController.Document.GetElement(new ElementId(n)))
            .OfType<FamilyInstance>()
            .ToList();
    }

    /// <summary>
    /// Ties a placed header or data item to the element it shows through the Id_Owner shared
    /// parameter, which is how the items are found again.
    /// </summary>
    public static void BindReportItem(ReportType reportType, FamilyInstance familyInstance, IElement element)
    {
        RevitParameterHelper.GetInstanceParameter(familyInstance, SytaDorSharedParameters.Id_Owner.Guid)?.Set(element.Id.ToString());
    }

    /// <summary>
    /// The item's size along the direction as its family defines it (a type value wins over an
    /// instance value); 0 when the family has no such parameter.
    /// </summary>
    public static double GetReportItemSize(FamilyInstance familyInstance, Direction direction)
    {
        return RevitParameterHelper.GetSymbolOrInstanceParameter(familyInstance, GetSizeParameterName(direction))?.AsDouble() ?? 0;
    }

    /// <summary>
    /// Sets this item's own size along the direction, e.g. a schedule row made taller by wrapped
    /// text.
    /// </summary>
    public static void SetReportItemDataWidth(FamilyInstance familyInstance, Direction direction, double width)
    {
        RevitParameterHelper.SetParameter(familyInstance, GetSizeParameterName(direction), width);
    }

    internal static string GetSizeParameterName(Direction direction)
    {
        return direction == Direction.Down || direction == Direction.Up ? HeightParameterName : WidthParameterName;
    }
}
