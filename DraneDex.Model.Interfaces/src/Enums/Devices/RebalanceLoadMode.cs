namespace DraneDex.Model.Interfaces.Enums.Devices
{
  /// <summary>
  /// Режим перебалансировки автоматов
  /// </summary>
  public enum RebalanceLoadMode
  {
    /// <summary>
    /// По порядку в панели
    /// </summary>
    ByOrder,

    /// <summary>
    /// По мощности потребителя
    /// </summary>
    ByLoad
  }
}
