namespace DraneDex.Model.Interfaces.Electrical.Enums
{
  /// <summary>
  /// Состояние коэффициента мощности
  /// </summary>
  public enum PowerFactorStateType
  {
    /// <summary>
    /// Leading and lagging power factor.
    /// </summary>
    Leading,
    /// <summary>
    /// Отстающий
    /// </summary>
    Lagging
  }
}
