/*
 * Four automation levels, where each name after None extends the one before, valued 0 to 3.
 */
namespace DraneDex.Model.Interfaces.Electrical.Enums
{
  /// <summary>
  /// Smart-щит
  /// </summary>
  public enum SmartPanelAutomationDegree
  {
    None,
    TechnicalAccounting,
    TechnicalAccountingStatus,
    TechnicalAccountingStatusControl
  }
}
