/*
 * Warning that a circuit's estimated current exceeds its cable's reduced permissible current. It
 * formats the estimated current, the permissible current and the core section, so a cable must be
 * present when it is constructed.
 */
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Enums;

namespace DraneDex.Model.Elements.Common
{
  public class CurrentIsMoreThenCableCurrentWarning : Warning
  {
    public CurrentIsMoreThenCableCurrentWarning(IElectricalCircuit electricalCircuit) 
      : base(electricalCircuit, WarningType.CurrentIsMoreThenCableCurrent) => SetWarning
        (
          electricalCircuit.PowerElectrical.EstimateCurrent,
          electricalCircuit.PowerElectricalCircuit.CurrentCablePermissibleReducing,
          electricalCircuit.Devices.Cable.SectionCore
        );
  }
}
