namespace DraneDex.Model.Interfaces.Enums.Settings
{
  /// <summary>
  /// Настройки в RevitDb.
  /// Порядок соответствует рабочему окну.
  /// </summary>
  public enum BuiltInSetting
  {
    /// <summary>
    /// Запас кабелей.
    /// </summary>
    CableReserve,

    /// <summary>
    /// Отклонения в проверке расчетного тока и тока расцепителя, %.
    /// </summary>
    CircuitBreakerDeviation,

    /// <summary>
    /// Расчетная температура, С.
    /// </summary>
    DesignTemperature,

    /// <summary>
    /// Коэффіціент спроса для первой цепи не учитавается.
    /// </summary>
    FirstCircuitWithoutDemandFactor,

    /// <summary>
    /// Отклонения в перебалансировке фаз, %.
    /// </summary>
    RebalanceLoadDeviation,

    /// <summary>
    /// Keep the order in step with the settings window, which the summary ties to this enum.
    /// </summary>
    VoltageDrop
  }
}
