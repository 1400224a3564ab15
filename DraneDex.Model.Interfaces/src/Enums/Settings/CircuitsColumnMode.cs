/*
 * Circuit grid column groups, with All as 0 and four narrower sets.
 */
namespace DraneDex.Model.Interfaces.Enums.Settings
{
  public enum CircuitsColumnMode
  {
    All,

    PowerCalculation,

    Cable,

    CircuitBreaker,

    CircuitParameters,
  }
}
