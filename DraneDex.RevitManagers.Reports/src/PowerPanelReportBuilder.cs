/*
 * Specializes the generic ReportBuilder for electrical circuit items, passing the report
 * definition to the base constructor.
 */
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Reports;

namespace DraneDex.RevitManagers.Reports
{
    public sealed class PowerPanelReportBuilder : ReportBuilder<IElectricalCircuit>
    {
        public PowerPanelReportBuilder(IReportDefinition reportDefinition) : base(reportDefinition)
        {
        }
    }
}
