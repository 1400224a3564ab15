/*
 * Base for report factories that turn a list of source items of type T into header and data family
 * instances on a report. Subclasses supply the items, symbols, binding, parameter filling and
 * sizing. The base keeps the owner, a lazily filled list of the report's family instances, and the
 * last source Id looked up. RemoveExcess relies on both shared fields, so it acts only after a
 * subclass has filled the cache.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;
using DraneDex.Model.Interfaces.Common;
using DraneDex.Model.Interfaces.Controllers;
using DraneDex.Model.Interfaces.Enums.Reports;
using DraneDex.Model.Interfaces.Reports;
using DraneDex.RevitData;
using DraneDex.RevitManagers.Reports.Helpers;

namespace DraneDex.RevitManagers.Reports.ReportFactories;

public abstract class ReportFactory<T> : IReportFactory
{
    private List<FamilyInstance> _allFamilyInstances;
    protected int CurrentReportSourceId;
    protected readonly IElement Owner;
    
    protected ReportFactory(IElement owner)
    {
        Owner = owner;
    }

    public abstract IList<T> GetReportItems();

    public abstract void SetReportSymbols(IReportDefinition reportDefinition, IReportDefinition settingReportDefinition);

    public abstract void BindHeaderToSource(ReportType reportType, FamilyInstance headerInstance, IElement owner);

    public abstract void BindDataToSource(ReportType reportType, FamilyInstance dataInstance, T reportSource);

    public abstract void SetHeaderParameters(FamilyInstance headerInstance, bool isFirstSheet);

    public abstract void SetDataParameters(FamilyInstance dataInstance, T source, ReportDataType reportDataType = ReportDataType.Data);

    public abstract double GetItemSize(FamilyInstance dataInstance, ViewSheet currentViewSheet);

    public abstract void SetItemSize(FamilyInstance dataInstance, double width);

    /// <summary>
    /// Deletes each cached instance at a position after CurrentReportSourceId. For example, with 10
    /// cached and a value of 6, positions 7 to 9 are removed. Nothing happens before the cache is
    /// filled.
    /// </summary>
    public void RemoveExcess()
    {
        if (_allFamilyInstances == null)
            return;

        var count = _allFamilyInstances.Count;
        for (var i = CurrentReportSourceId + 1; i < count; i++)
        {
            var pl = DocumentController.Document.Delete(_allFamilyInstances[i].Id);
        }
    }

    public abstract bool IsGroupHeader(T source);

    public abstract bool IsEmpty(T source);

    public abstract FamilyInstance GetDataInstance(IReport report, T reportSource);

    public abstract List<FamilyInstance> GetDataInstances(IReport report, T reportSource);

    protected List<FamilyInstance> AllFamilyInstances(IReport report)
    {
        // The list is filled on the first call and never refreshed, so later calls with a
        // different report still get the first report's instances.
        return _allFamilyInstances ?? (_allFamilyInstances = ReportHelper.GetAllFamilyInstances(report));
    }
}
