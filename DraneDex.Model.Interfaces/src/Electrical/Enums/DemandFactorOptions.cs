/*
 * Demand factor modes; the first three match DemandFactorOptionsComboBox by name and value.
 */
namespace DraneDex.Model.Interfaces.Electrical.Enums
{
  public enum DemandFactorOptions
  {
    Constant,
    QuantityTable,
    LoadTable,
    QuantityTablePerPortion,
    LoadTablePerPortion
  }
}
