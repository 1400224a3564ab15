namespace DraneDex.Model.Interfaces.Devices
{
    /// <summary>
    /// Earth leakage protection class as a catalogue property.
    /// </summary>
    public interface IEarthLeakageProtectionClass : IAbstractProperty, IEntity
    {
    }
}
