namespace DraneDex.Model.Interfaces.Enums.Devices
{
  /// <summary>
  /// Группа устройств
  /// </summary>
  public enum DeviceSubType
  {
    /// <summary>
    /// Zero means undefined; 1 and 2 name the two auxiliary groups.
    /// </summary>
    Undefined = 0,

    /// <summary>
    /// Дополнительные устройства.
    /// </summary>
    AutomaticRecloserAuxiliary = 1,

    /// <summary>
    /// Вспомогательное устройство.
    /// </summary>
    RemoteControlAuxiliary = 2
  }
}
