namespace DraneDex.Model.Interfaces.Devices
{
    /// <summary>
    /// Breaking capacity code as a catalogue property.
    /// </summary>
    public interface IBreakingCapacityCode : IAbstractProperty, IEntity
    {
    }
}
