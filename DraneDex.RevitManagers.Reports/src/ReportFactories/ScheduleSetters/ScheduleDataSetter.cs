/*
 * Writes one schedule row into a data family instance. Depending on the row kind it fills the
 * cells normally, writes a group header into the first cell only, or clears the cells. Cells go in
 * order to parameters named "Data 1", "Data 2" and so on, and parameters the family lacks are
 * skipped. Each mode also sets the GroupHeader flag, to 1 for group headers and 0 otherwise.
 */
using System;
using System.Linq;
using Autodesk.Revit.DB;
using DraneDex.Model.Elements.Reports;
using DraneDex.Model.Interfaces.Enums.Reports;
using DraneDex.Resources.Common.Families;

namespace DraneDex.RevitManagers.Reports.ReportFactories.ScheduleSetters;

public class ScheduleDataSetter
{
    public static void SetParameters(FamilyInstance dataInstance, ScheduleItem scheduleItem, ReportDataType reportDataType)
    {
        switch (reportDataType)
        {
            case ReportDataType.Data:
                SetDataParameters(dataInstance, scheduleItem);
                break;
            case ReportDataType.GroupHeader:
                SetSubHeaderParameters(dataInstance, scheduleItem);
                break;
            case ReportDataType.Empty:
                SetEmptyParameters(dataInstance, scheduleItem);
                break;
            default:
                // Any ReportDataType value other than the three handled kinds throws.
                throw new ArgumentOutOfRangeException(nameof(reportDataType), reportDataType, null);
        }
    }
    
    /// <summary>
    /// Normal data filling
    /// </summary>
    private static void SetDataParameters(FamilyInstance dataInstance, ScheduleItem scheduleItem)
    {
        var i = 0;
        foreach (var v in scheduleItem.Values)
            dataInstance.LookupParameter($"Data {++i}")?.Set(v);

        dataInstance.LookupParameter(ParametersAnnotation.GroupHeader)?.Set(0);
    }

    /// <summary>
    /// Only first column is filled 
    /// </summary>
    private static void SetSubHeaderParameters(FamilyInstance dataInstance, ScheduleItem scheduleItem)
    {
        var index = 0;
        // The query is lazy, so index advances while the foreach runs and equals the number of the
        // parameter just looked up. If "Data 1" is missing, the first parameter seen has index 2
        // and no cell gets the header text.
        var parameters = scheduleItem.Values.Select(_ => dataInstance.LookupParameter($"Data {++index}")).Where(n => n != null);
        foreach (var p in parameters)
        {
            if (index == 1)
                p.Set(scheduleItem.Values[0]);
            else if (p.HasValue)
                p.Set(string.Empty);
        }

        dataInstance.LookupParameter(ParametersAnnotation.GroupHeader)?.Set(1);
    }

    /// <summary>
    /// Empty report - data
    /// </summary>
    private static void SetEmptyParameters(FamilyInstance dataInstance, ScheduleItem scheduleItem)
    {
        var i = 0;
        foreach (var v in scheduleItem.Values)
            dataInstance.LookupParameter($"Data {++i}")?.Set(string.Empty);

        dataInstance.LookupParameter(ParametersAnnotation.GroupHeader)?.Set(0);
    }
}
