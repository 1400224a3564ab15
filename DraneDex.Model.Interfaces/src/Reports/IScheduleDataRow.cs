/*
 * One row is exactly five string cells, Cell1 to Cell5, with no indexer or count.
 */
namespace DraneDex.Model.Interfaces.Reports
{
  /// <summary>
  /// Строка таблицы щита.
  /// </summary>
  public interface IScheduleDataRow
  {
    #region Properties
    string Cell1 { get; set; }

    string Cell2 { get; set; }

    string Cell3 { get; set; }

    string Cell4 { get; set; }

    string Cell5 { get; set; }
    #endregion
  }
}
