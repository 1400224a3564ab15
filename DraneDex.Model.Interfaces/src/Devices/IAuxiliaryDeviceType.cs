namespace DraneDex.Model.Interfaces.Devices
{
    /// <summary>
    /// Auxiliary device type as a catalogue property.
    /// </summary>
    public interface IAuxiliaryDeviceType : IAbstractProperty, IEntity
    {
    }
}
