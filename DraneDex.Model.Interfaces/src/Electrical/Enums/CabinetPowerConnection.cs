/*
 * Two-way choice of cabinet power connection: Busway is 0 and Cable is 1.
 */
namespace DraneDex.Model.Interfaces.Electrical.Enums
{
  public enum CabinetPowerConnection
  {
    Busway,
    Cable
  }
}
