namespace DraneDex.Model.Interfaces.Devices
{
    /// <summary>
    /// Marks a device of which only one is allowed per owner.
    /// </summary>
    public interface IOneDeviceAllowed
    {
    }
}
