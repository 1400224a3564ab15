namespace DraneDex.Model.Interfaces.Enums.Devices
{
  /// <summary>
  /// Режим выбора оборудования в зависимости от вкладки.
  /// </summary>
  public enum SelectMode
  {
    /// <summary>
    /// Each mode matches one equipment selection tab; None means no tab.
    /// </summary>
    None,
    PowerCable,
    CableLowVoltage,
    CircuitBreaker,
    CurrentTransformer,
    SwitchDisconnector,
    AdditionalPowerDevice,
    PanelAdditionalPowerDevice,
    AuxiliaryDevices,
    EnergyMeter,
    PowerTag,
    Contactor,

    /// <summary>
    /// Modes in which the circuit's device strip (039 CircuitDevicesViewModel) keeps its selection.
    /// </summary>
    Scheme,
    DeviceInstance,
    Point,
    ReaderButton,
    Section,
    Surface
  }
}
