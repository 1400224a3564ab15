/*
 * Circuit kind: Circuit, Spare or Space, with values 0 to 2 in order.
 */
namespace DraneDex.Model.Interfaces.Electrical.Enums
{
  public enum CircuitType
  {
    Circuit,
    Spare,
    Space
  }
}
