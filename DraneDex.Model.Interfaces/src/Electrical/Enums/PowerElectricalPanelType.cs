/*
 * Panel kinds with implicit values 0 to 4 in declaration order.
 */
namespace DraneDex.Model.Interfaces.Electrical.Enums
{
  public enum PowerElectricalPanelType
  {
    MainDistributionPanel,
    InputDistributionPanel,
    DistributionPanel,
    GroupPanel125,
    GroupPanel63
  }
}
