namespace DraneDex.Model.Interfaces.Enums.Devices
{
  /// <summary>
  /// Тип устройств для подключения к автомату.
  /// </summary>
  public enum AdditionalDeviceType
  {
    /// <summary>
    /// Контакт.
    /// </summary>
    Contact = 0,
    /// <summary>
    /// Контактор.
    /// </summary>
    Contactor = 1,
  }
}
