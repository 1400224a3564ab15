namespace DraneDex.Model.Interfaces.Devices
{
    /// <summary>
    /// Power tag taken from the catalogue; it is added to the additional devices of its breaker.
    /// </summary>
    public interface IPowerTag : IElectricalDevice, IDevice, IEntity, IAdditionalDevice
    {
    }
}
