namespace DraneDex.Model.Interfaces.Enums.Devices
{
  /// <summary>
  /// Тип выключателя или рубильника
  /// </summary>
  public enum SwitchDisconnectorType
  {
    /// <summary>
    /// Автоматический выключатель
    /// с тепловой кривой срабатывания
    /// </summary>
    CurveCircuitBreaker,

    /// <summary>
    /// Автоматический выключатель с тепло-магнитным или электронным расцепителем.
    /// </summary>
    TripUnitCircuitBreaker,

    /// <summary>
    /// Дифференцированный автоматический выключатель
    /// </summary>
    Residual,

    /// <summary>
    /// Выключатель нагрузки
    /// </summary>
    SwitchDisconnector
  }
}
