namespace DraneDex.Model.Interfaces.Devices
{
    /// <summary>
    /// Marks a device that is held in the additional devices of its owner.
    /// </summary>
    public interface IAdditionalDevice
    {
    }
}
