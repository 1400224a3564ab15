/*
 * Report setup errors, one for each missing header, data, first-sheet or next-sheet selection,
 * valued 0 to 3.
 */
namespace DraneDex.Model.Interfaces.Enums.Reports
{
  /// <summary>
  /// Ошибка отчета.
  /// </summary>
  public enum ReportError
  {
    NotSelectedHeaderSymbol,
    NotSelectedDataSymbol,
    NotSelectedFirstSheet,
    NotSelectedNextSheet
  }
}
