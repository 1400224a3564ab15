namespace DraneDex.Model.Interfaces.Electrical.Enums
{
  /// <summary>
  /// Устройства для подключения к автомату.
  /// Меню DeviceSelectMenu!
  /// </summary>
  public enum PowerDevices
  {
    /// <summary>
    /// Numbering starts at 1, so 0 is not a valid device.
    /// </summary>
    CircuitBreaker = 1,
    AdditionalDevice1 = 2,
    AdditionalDevice2 = 3,
    EnergyMeter = 4,

    AuxiliaryDevice1 = 5,
    AuxiliaryDevice2 = 6,
    AuxiliaryDevice3 = 7,

    CurrentTransformer = 8
  }
}
