/*
 * Report kinds, with Undefined as 0 and the rest set explicitly to 1 to 3.
 */
namespace DraneDex.Model.Interfaces.Enums.Reports
{
  public enum ReportType
  {
    Undefined = 0,
    Schedule = 1,
    PowerPanelDistribution = 2,
    PanelCircuitsCables = 3
  }
}
