/*
 * Lists three cable categories with explicit numeric values starting at zero.
 */
namespace DraneDex.Model.Elements.Electrical
{
    public enum CableType
    {
        Power = 0,
        LowVoltage = 1,
        TwistedPair = 2,
    }
}
