using DraneDex.Model.Interfaces.Common;
using DraneDex.Model.Interfaces.Enums;
using DraneDex.Model.Interfaces.Enums.Reports;
using Newtonsoft.Json;
using System.ComponentModel;

namespace DraneDex.Model.Interfaces.Reports
{
  /// <summary>
  /// Определение отчета.
  /// </summary>
  public interface IReportDefinition : INotifyPropertyChanged
	{
		#region Properties
		/// <summary>
		/// Заголовок .
		/// </summary>
		string Title { get; set; }

		/// <summary>
		/// Владелец.
		/// </summary>
		[JsonIgnore]
		IElement Owner { get; }

		/// <summary>
		/// Тип отчета.
		/// </summary>
		[JsonIgnore]
		ReportType ReportType { get; }

		/// <summary>
		/// Направление.
		/// </summary>
		[JsonIgnore]
		Direction Direction { get; }

    /// <summary>
    /// Отчет.
    /// </summary>
    [JsonIgnore]
    IReport Report { get; set; }

    /// <summary>
    /// Отчет создан.
    /// </summary>
    [JsonIgnore]
    bool IsCreated { get; }

    /// <summary>
    /// Заголовок.
    /// </summary>
    [JsonProperty("HS")]
    IRevitSymbol HeaderSymbol { get; set; }

    /// <summary>
    /// Данные.
    /// </summary>
    [JsonProperty("DS")]
    IRevitSymbol DataSymbol { get; set; }

    /// <summary>
    /// Первый лист.
    /// </summary>
    [JsonProperty("FS")]
    IRevitSymbol FirstSheetSymbol { get; set; }

    /// <summary>
    /// Следующий лист.
    /// </summary>
    [JsonProperty("NS")]
    IRevitSymbol NextSheetSymbol { get; set; }

    /// <summary>
    /// Размер первого листа.
    /// </summary>
    [JsonProperty("FF")]
    ISize FirstSheetFields { get; set; }

    /// <summary>
    /// Размер следующих листов.
    /// </summary>
    [JsonProperty("NF")]
    ISize NextSheetFields { get; set; }

    /// <summary>
    /// Обновлять размещение элементов.
    /// </summary>
    [JsonProperty("UP")]
		bool UpdateItemPositions { get; set; }
    #endregion

    #region Methods
    /// <summary>
    /// Удаляет отчет.
    /// </summary>
    void DeleteReport();
		#endregion
	}
}
