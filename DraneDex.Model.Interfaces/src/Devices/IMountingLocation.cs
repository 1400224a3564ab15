namespace DraneDex.Model.Interfaces.Devices
{
    /// <summary>
    /// Mounting location as a catalogue property.
    /// </summary>
    public interface IMountingLocation : IAbstractProperty, IEntity
    {
    }
}
