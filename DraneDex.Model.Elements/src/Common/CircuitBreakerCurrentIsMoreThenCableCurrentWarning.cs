/*
 * Warning for a breaker rating above the cable's reduced permissible current. It formats the
 * breaker current, the permissible current and the core section into the message, so the circuit
 * must already have a breaker and a cable.
 */
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Enums;

namespace DraneDex.Model.Elements.Common
{
  public class CircuitBreakerCurrentIsMoreThenCableCurrentWarning : Warning
  {
    public CircuitBreakerCurrentIsMoreThenCableCurrentWarning(IElectricalCircuit electricalCircuit) 
      : base(electricalCircuit, WarningType.CircuitBreakerCurrentIsMoreThenCableCurrent) => SetWarning
        (
          electricalCircuit.Devices.CircuitBreaker.ActualCurrent,
          electricalCircuit.PowerElectricalCircuit.CurrentCablePermissibleReducing,
          electricalCircuit.Devices.Cable.SectionCore
        );
  }
}
