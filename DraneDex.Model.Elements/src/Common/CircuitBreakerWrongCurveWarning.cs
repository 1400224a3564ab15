/*
 * Warning that a circuit breaker's curve does not suit the circuit; it formats the circuit's
 * ShortCurrent1, the breaker curve and the breaker's actual current into the message.
 */
using DraneDex.Model.Interfaces.Devices;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Enums;

namespace DraneDex.Model.Elements.Common
{
  public class CircuitBreakerWrongCurveWarning : Warning
  {
    public CircuitBreakerWrongCurveWarning(IElectricalCircuit electricalCircuit, double trippingCurrent) 
      : base(electricalCircuit, WarningType.CircuitBreakerWrongCurve)
    {
      var circuitBreakerInstance = electricalCircuit.Devices.CircuitBreaker as ICurveCircuitBreaker;
      // A breaker without a curve supplies no arguments, so SetWarning is skipped and WarningText
      // stays null.
      if (circuitBreakerInstance == null)
        return;

      SetWarning(
        electricalCircuit.PowerElectrical.ShortCurrent1,
        circuitBreakerInstance.Curve,
        circuitBreakerInstance.ActualCurrent
      );
    }
  }
}
