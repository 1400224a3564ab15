/*
 * Warning that the voltage drop is too high. It formats the drop as a percent and as VoltageDrop,
 * the limit from shared settings and the cable core section, so a cable must be present.
 */
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Enums;

namespace DraneDex.Model.Elements.Common
{
  public class VoltageDropIsHighWarning : Warning
  {
    public VoltageDropIsHighWarning(IElectrical electricalCircuit) 
      : base(electricalCircuit, WarningType.VoltageDropIsHigh) => SetWarning
        (
          electricalCircuit.PowerElectrical.VoltageDropPercent,
          electricalCircuit.PowerElectrical.VoltageDrop,
          ElementsController.SytaDorController.InstanceElectricalSettings.VoltageDrop,
          electricalCircuit.Devices.Cable.SectionCore
        );
  }
}
