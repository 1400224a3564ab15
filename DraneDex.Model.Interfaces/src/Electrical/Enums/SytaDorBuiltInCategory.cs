/*
 * Lists equipment categories as an enum whose members are numbered implicitly from zero, in
 * declaration order.
 */
namespace DraneDex.Model.Interfaces.Electrical.Enums
{
  /// <summary>
  /// Equipment categories; members have no explicit values, so reordering changes any stored
  /// numbers.
  /// </summary>
  public enum SytaDorBuiltInCategory
  {
    /// <summary>
    /// Because it comes first, this member has value 0, so it is also the default of any unset
    /// SytaDorBuiltInCategory field.
    /// </summary>
    UndefinedCategory,
    ElectricalEquipment,
    ElectricalEquipment1Phase,
    ElectricalEquipment2Phase,
    ElectricalEquipment3Phases,
    CommunicationDevices,
    DataDevices,
    ElectricalFixtures,
    FireAlarmDevices,
    LightingDevices,
    LightingFixtures,
    MechanicalEquipment,
    NurseCallDevices,
    SecurityDevices,
    TelephoneDevices,
    Transformer,
    AdministrativeDevice,
    NeutralBusDevice,
    ProtectiveGroundBusDevice,
    FunctionalGroundBusDevice,
    CircuitBreakerDevice,
    IndividualLightingDevice,
    MainProtectiveDevice,
    CircuitBreakerSignaller,
    WirelessSensorDevice,
    WiredSensingDevice,
    AuxiliaryDevice,
    AdditionalDevice,
    CircuitBreakerAdditionalDevice,
    /// <summary>
    /// As the last member this has value 29, and a member appended after it takes 30 without
    /// renumbering the others.
    /// </summary>
    AdditionalSignallingDevice
  }
}
