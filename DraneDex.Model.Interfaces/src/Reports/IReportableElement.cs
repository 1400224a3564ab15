using DraneDex.Model.Interfaces.Common;

namespace DraneDex.Model.Interfaces.Reports
{
  /// <summary>
  /// Элемент отчета.
  /// </summary>
  public interface IReportableElement : IElement
	{
    #region Properties
    /// <summary>
    /// Id отчетов через запятую.
    /// </summary>
    string IdsReportsAsString { get; set; }
    #endregion
  }
}
