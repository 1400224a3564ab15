/*
 * Warning kinds, with Undefined as 0 and the rest numbered in order, for example CableIsEmpty is 1
 * and VoltageDropIsHigh is 10. Inserting a new member shifts the later values.
 */
namespace DraneDex.Model.Interfaces.Enums
{
  /// <summary>
  /// Тип предупреждения.
  /// </summary>
  public enum WarningType
  {
    Undefined = 0,
    CableIsEmpty,
    CircuitBreakerCurrentIsMoreThenCableCurrent,
    CircuitBreakerIsEmpty,
    CircuitBreakerWrongCurve,
    CurrentIsMoreThenCableCurrent,
    CurrentIsMoreThenCircuitBreakerCurrent,
    CurrentShortIsLow,
    CurrentShortIsMoreThenCircuitBreakerBreakingCapacity,
    LoadsIsUnbalance,
    VoltageDropIsHigh
  }
}
