/*
 * Two-way choice of cabinet mounting: Flush is 0 and Surface is 1.
 */
namespace DraneDex.Model.Interfaces.Electrical.Enums
{
  public enum CabinetMountingFlushSurface
  {
    Flush,
    Surface
  }
}
