/*
 * Device families with explicit, non-contiguous values. Code that stores these values or casts
 * integers to this enum relies on the numbers staying as they are.
 */
namespace DraneDex.Model.Interfaces.Enums.Devices
{
  /// <summary>
  /// Семейство устройства.
  /// </summary>
  public enum DeviceType
  {
    CircuitBreaker = 1,

    MotorCircuitBreaker = 2,

    ResidualCircuitBreakerWithOvercurrentProtection = 5,

    ResidualCurrentCircuitBreaker = 6,

    OvercurrentRelay = 8,

    SwitchDisconnector = 11,

    Contactor = 21,

    Relay = 22,

    EnergyMeter = 31,

    CurrentTransformer = 32,

    PowerTag = 33,

    RemoteControlDevice = 51,

    AuxiliaryContact = 52,

    VoltageRelease = 53,

    TripUnit = 81,

    /// <summary>
    /// Cables start at 101, apart from the switching and metering devices.
    /// </summary>
    PowerCable = 101,

    TwistedPairCable = 102
  }
  }
