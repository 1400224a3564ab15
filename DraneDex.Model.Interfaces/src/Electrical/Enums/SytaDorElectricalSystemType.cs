/*
 * Electrical system types with explicit, non-contiguous values, so integer casts depend on these
 * exact numbers.
 */
namespace DraneDex.Model.Interfaces.Electrical.Enums
{
  public enum SytaDorElectricalSystemType
  {
    UndefinedSystemType = 0,
    Data = 5,
    PowerCircuit = 6,
    Telephone = 9,
    Security = 10,

    FireAlarm = 11,
    NurseCall = 12,
    Controls = 13,
    Communication = 14,

    PowerBalanced = 30,
    PowerUnBalanced = 31
  }
}
