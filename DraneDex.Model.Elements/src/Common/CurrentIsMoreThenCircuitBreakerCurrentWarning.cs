/*
 * Warning that a circuit's estimated current exceeds its breaker rating. The message gets the
 * estimated current, the breaker's actual current and the breaker deviation from the shared
 * electrical settings, so a breaker must be present.
 */
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Enums;

namespace DraneDex.Model.Elements.Common
{
  public class CurrentIsMoreThenCircuitBreakerCurrentWarning : Warning
  {
    public CurrentIsMoreThenCircuitBreakerCurrentWarning(IElectricalCircuit electricalCircuit) 
      : base(electricalCircuit, WarningType.CurrentIsMoreThenCircuitBreakerCurrent) => SetWarning
        (
          electricalCircuit.PowerElectrical.EstimateCurrent,
          electricalCircuit.Devices.CircuitBreaker.ActualCurrent,
          ElementsController.SytaDorController.InstanceElectricalSettings.CircuitBreakerDeviation
        );
  }
}
