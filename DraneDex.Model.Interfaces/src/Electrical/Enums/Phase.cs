/*
 * Phase set: None is -1, L123 is 0, and L1 through L13 take 1 to 6.
 */
namespace DraneDex.Model.Interfaces.Electrical.Enums
{
  /// <summary>
  /// Фаза
  /// </summary>
  public enum Phase
  {
    None = -1,
    L123 = 0,
    L1,
    L2,
    L3,
    L12,
    L23,
    L13
  }
}
