namespace DraneDex.Model.Interfaces.Enums
{
	/// 
	/// Содержимое вью
	/// 
	public enum ViewContent
	{
		/// <summary>
		/// Диаграмма электрических данных
		/// </summary>
		ElectricalDataDiagram,

		/// <summary>
		/// Менеджер электрических щитов
		/// </summary>
		ElectricalPanelManager,

		/// <summary>
		/// Трассы кабелей
		/// </summary>
		ElectricalCableRoutes,

		/// <summary>
		/// Расчет
		/// </summary>
		ElectricalReports,

		/// <summary>
		/// Документация ЭО
		/// </summary>
		Reports,

		/// <summary>
		/// Отчет по щитам
		/// </summary>
		PanelReports,

		/// <summary>
		/// Выбор оборудования
		/// </summary>
		SelectEquipmentSettings,

		/// <summary>
		/// Настройки
		/// </summary>
		Settings,

    /// <summary>
    /// Семейства графических обозначений электрооборудования
    /// </summary>
    LoadFamilies,

		/// <summary>
		/// Помощь
		/// </summary>
		Help,

		/// <summary>
		/// Об аддине
		/// </summary>
		About,
    
    /// <summary>
    /// Предупреждения
    /// </summary>
    Warnings
  }
}
