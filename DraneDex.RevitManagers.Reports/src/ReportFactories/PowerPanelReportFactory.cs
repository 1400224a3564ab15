/*
 * Builds an electrical panel report in which the panel supplies the header and each of its
 * circuits supplies one data row. Header and row family types come from the power-panel report
 * families, matched by Id to saved settings when there are any. Rows are bound to circuits through
 * the report helper and found again by comparing the Id_Owner shared parameter with the circuit
 * Id. Parameters are written only when an instance's Updatable flag is not 0, and power circuits
 * and other circuits go to separate setters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using DraneDex.Controllers;
using DraneDex.Helpers.Revit.SharedParameters;
using DraneDex.Model.Interfaces.Common;
using DraneDex.Model.Interfaces.Controllers;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Enums.Reports;
using DraneDex.Model.Interfaces.Reports;
using DraneDex.Resources.Common.Families;
using DraneDex.RevitManagers.Reports.Helpers;
using DraneDex.RevitManagers.Reports.ReportFactories.PowerPanelSetters;

namespace DraneDex.RevitManagers.Reports.ReportFactories;

public class PowerPanelReportFactory : ReportFactory<IElectricalCircuit>
{
    public PowerPanelReportFactory(IElement owner) : base(owner)
    {
    }

    public override IList<IElectricalCircuit> GetReportItems()
    {
        // An owner that is not a panel throws instead of producing an empty report.
        var powerPanel = Owner as IElectricalPanel;
        if (powerPanel == null)
            throw new InvalidCastException($"{Owner} is not a {nameof(IElectricalPanel)}");

        return powerPanel.ChildElectricalCircuits.ToList();
    }

    public override void SetReportSymbols(IReportDefinition reportDefinition,
        IReportDefinition settingReportDefinition)
    {
        // With settings, the stored symbol is looked up by Id across all families and is null if
        // no symbol matches. Without settings, the first symbol of the first family is taken.
        reportDefinition.HeaderSymbol = settingReportDefinition != null ?
            SytaDorController.RevitFamiliesData.PowerPanelHeaderReportFamilies.SelectMany(n => n.RevitSymbols).FirstOrDefault(n => n.Id == settingReportDefinition.HeaderSymbol?.Id) :
            SytaDorController.RevitFamiliesData.PowerPanelHeaderReportFamilies.SelectMany(n => n.RevitSymbols).FirstOrDefault();

        reportDefinition.DataSymbol = settingReportDefinition != null ?
            SytaDorController.RevitFamiliesData.PowerPanelDataReportFamilies.SelectMany(n => n.RevitSymbols).FirstOrDefault(n => n.Id == settingReportDefinition.DataSymbol?.Id) :
            SytaDorController.RevitFamiliesData.PowerPanelDataReportFamilies.SelectMany(n => n.RevitSymbols).FirstOrDefault();
    }

    public override void BindHeaderToSource(ReportType reportType, FamilyInstance headerInstance, IElement owner)
    {
        ReportHelper.BindReportItem(reportType, headerInstance, owner);
    }

    public override void BindDataToSource(ReportType reportType, FamilyInstance dataInstance, IElectricalCircuit reportSource)
    {
        ReportHelper.BindReportItem(reportType, dataInstance, reportSource);
    }

    public override void SetHeaderParameters(FamilyInstance headerInstance, bool isFirstSheet)
    {
        // A null instance or a missing Updatable parameter gives null, and null != 0 is true. Only
        // an explicit value of 0 turns updating off.
        var enabled = headerInstance?.LookupParameter(ParametersAnnotation.Updatable)?.AsInteger() != 0;
        if (!enabled)
            return;

        PowerPanelHeaderSetter.SetParameters(headerInstance, Owner, isFirstSheet);
    }

    public override void SetDataParameters(FamilyInstance dataInstance, IElectricalCircuit source, ReportDataType reportDataType = ReportDataType.Data)
    {
        var isEnabled = dataInstance?.LookupParameter(ParametersAnnotation.Updatable)?.AsInteger() != 0;
        if (!isEnabled)
            return;

        if (source.IsPower)
            PowerPanelDataSetter.SetParameters(dataInstance, source);
        else
            PanelDataSetter.SetParameters(dataInstance, source);
    }

    /// <summary>
    /// NaN is also what ScheduleReportFactory returns for a row no taller than its default. Here it
    /// is returned for every circuit.
    /// </summary>
    public override double GetItemSize(FamilyInstance dataInstance, ViewSheet currentViewSheet)
    {
        return double.NaN;
    }

    public override void SetItemSize(FamilyInstance dataInstance, double width)
    {
    }

    public override bool IsGroupHeader(IElectricalCircuit source)
    {
        return false;
    }

    /// <summary>
    /// Circuits are never classed as group headers or empty rows, because both checks always answer
    /// false.
    /// </summary>
    public override bool IsEmpty(IElectricalCircuit source)
    {
        return false;
    }

    public override FamilyInstance GetDataInstance(IReport report, IElectricalCircuit reportSource)
    {
        return GetDataInstances(report, reportSource).FirstOrDefault();
    }

    public override List<FamilyInstance> GetDataInstances(IReport report, IElectricalCircuit reportSource)
    {
        // The circuit Id is stored in the shared CurrentReportSourceId field, which RemoveExcess
        // in the base class reads.
        CurrentReportSourceId = reportSource.Id;
        var sourceIdAsString = CurrentReportSourceId.ToString();
        var allFamilyInstances = AllFamilyInstances(report);

        // Invalid instances are skipped, and the Id_Owner text must equal the circuit Id text
        // exactly. Ordering by element Id gives a stable order, so GetDataInstance returns the
        // match with the lowest element Id.
        return allFamilyInstances
            .Where(n => n.IsValidObject && n.get_Parameter(SytaDorSharedParameters.Id_Owner.Guid)?.AsString() == sourceIdAsString)
            .OrderBy(n => n.Id.IntegerValue)
            .ToList();
    }
}
