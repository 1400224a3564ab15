/*
 * Warning for an element with no circuit breaker; its text is the plain CircuitBreakerIsEmpty
 * message, with no arguments.
 */
using DraneDex.Model.Interfaces.Common;
using DraneDex.Model.Interfaces.Enums;

namespace DraneDex.Model.Elements.Common
{
  public class CircuitBreakerIsEmptyWarning : Warning
  {
    public CircuitBreakerIsEmptyWarning(IElement electricalCircuit)
      : base(electricalCircuit, WarningType.CircuitBreakerIsEmpty) => SetDefaultText();
  }
}
