/*
 * The first three DemandFactorOptions members, with the same values 0 to 2, so casts between them
 * line up.
 */
namespace DraneDex.Model.Interfaces.Electrical.Enums
{
  public enum DemandFactorOptionsComboBox
  {
    Constant,
    QuantityTable,
    LoadTable
  }
}
