using DraneDex.Model.Interfaces.Reports;
using System.Collections.Generic;

namespace DraneDex.Model.Interfaces.Reports
{
  /// <summary>
  /// Отчет.
  /// </summary>
  public interface IReport
  {
    #region Properties
    /// <summary>
    /// Определение отчета.
    /// </summary>
    IReportDefinition ReportDefinition { get; }

    /// <summary>
    /// Ids сущностей Revit.
    /// </summary>
    List<int> AllDataInstanceIds { get; }

    /// <summary>
    /// Ids Листов.
    /// </summary>
    List<int> SheetInstanceIds { get; }

    /// <summary>
    /// Ids сущностей Revit по Листу.
    /// </summary>
    Dictionary<int, int> SheetIdHeaderInstanceIds { get; }

    /// <summary>
    /// Если у листов есть DependentElements и мы удалим DependentElement, то лист тоже удалится целиком.
    /// По сути значения словаря SheetIdDataInstanceIds это своего рода DependentElements,но реализованные по своему.
    /// </summary>
    Dictionary<int, List<int>> SheetIdDataInstanceIds { get; }
    #endregion

    #region Methods
    /// <summary>
    /// Добавляет Id сущности Revit.
    /// </summary>
    void AddSheetInstanceId(int sheetId);

    /// <summary>
    /// Stores one header instance per sheet, since the map holds a single id for each sheet.
    /// </summary>
    void AddHeaderInstanceId(int sheetId, int headerInstanceId);

    /// <summary>
    /// Adds a data instance to the sheet's list; one sheet can hold many.
    /// </summary>
    void AddDataInstanceId(int sheetId, int dataInstanceId);
    #endregion
  }
}
