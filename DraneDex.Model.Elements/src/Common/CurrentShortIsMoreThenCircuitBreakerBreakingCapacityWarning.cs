/*
 * Warning that the panel's short-circuit current exceeds the breaker's breaking capacity. The
 * caller supplies the panel current, and the breaker is read from the circuit, so it must be
 * present.
 */
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Enums;

namespace DraneDex.Model.Elements.Common
{
  public class CurrentShortIsMoreThenCircuitBreakerBreakingCapacityWarning : Warning
  {
    public CurrentShortIsMoreThenCircuitBreakerBreakingCapacityWarning(IElectricalCircuit electricalCircuit, double panelShortCurrent1)
      : base(electricalCircuit, WarningType.CurrentShortIsMoreThenCircuitBreakerBreakingCapacity) => SetWarning
        (
          panelShortCurrent1,
          electricalCircuit.Devices.CircuitBreaker.BreakingCapacity
        );
  }
}
