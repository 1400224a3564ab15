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
    Surface,

    /// <summary>
    /// Modes of the electrical manager's device picker (043): an existing device of the circuit
    /// or panel is selected, or a new one is picked from the catalogue.
    /// </summary>
    SelectCircuit,
    SelectCable,
    PickCable,
    SelectCircuitBreaker,
    PickCircuitBreaker,
    SelectAdditionalPowerDevice,
    PickAdditionalPowerDevice,
    SelectAuxiliaryDevice,
    SelectPowerTag,
    SelectCurrentTransformer,
    SelectCurrentTransformerForAdditionalDevice,

    /// <summary>
    /// Device columns of the circuits grid (043) whose cells open the device picker.
    /// </summary>
    Cable,
    CircuitNumbers,
    CircuitBreakers,
    AdditionalDevices,
    FaultCurrentProtectiveDevices
  }
}
