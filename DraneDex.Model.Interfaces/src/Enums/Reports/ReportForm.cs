/*
 * Report form selector, with All as 0, then four schedule parts.
 */
namespace DraneDex.Model.Interfaces.Enums.Reports
{
  public enum ReportForm
  {
    All,
    PanelScheduleData,
    PanelScheduleHeader,
    ScheduleData,
    ScheduleHeader
  }
}
