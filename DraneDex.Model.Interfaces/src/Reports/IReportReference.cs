using DraneDex.Model.Interfaces.Enums.Reports;

namespace DraneDex.Model.Interfaces.Reports
{
  /// <summary>
  /// Ссылка на отчет.
  /// </summary>
  public interface IReportReference
  {
    /// <summary>
    /// Тип отчета.
    /// </summary>
    ReportType ReportType { get; }
    /// <summary>
    /// Id записи в таблице отчетов.
    /// </summary>
    int ReportItemId { get; }
  }
}
