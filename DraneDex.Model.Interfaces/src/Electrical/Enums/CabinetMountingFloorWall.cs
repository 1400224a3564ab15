/*
 * Two-way choice of cabinet mounting: Floor is 0 and Wall is 1.
 */
namespace DraneDex.Model.Interfaces.Electrical.Enums
{
  public enum CabinetMountingFloorWall
  {
    Floor,
    Wall
  }
}
