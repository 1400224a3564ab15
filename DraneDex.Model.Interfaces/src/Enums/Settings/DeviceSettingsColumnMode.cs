namespace DraneDex.Model.Interfaces.Enums.Settings
{
  /// <summary>
  /// Вкладка в окне настроек коммутационных аппаратов.
  /// </summary>
  public enum DeviceSettingsColumnMode
  {
    /// <summary>
    /// Защита цепи.
    /// </summary>
    CircuitProtection,

    /// <summary>
    /// Дополнительное оборудование.
    /// </summary>
    AdditionalDevices
  }
}
