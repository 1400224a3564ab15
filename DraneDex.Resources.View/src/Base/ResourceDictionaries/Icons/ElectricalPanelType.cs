/*
 * Panel phase counts that set how many phase lines an icon shows.
 */
namespace DraneDex.Resources.View.Base.ResourceDictionaries.Icons
{
    public enum ElectricalPanelType
    {
        Single_phase,
        Two_phases,
        Three_phases
    }
}
