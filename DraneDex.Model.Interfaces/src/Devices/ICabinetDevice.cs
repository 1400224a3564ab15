/*
 * Contract for devices that expose a DeviceSize.
 */
namespace DraneDex.Model.Interfaces.Devices
{
    public interface ICabinetDevice
    {
        IDeviceSize DeviceSize { get; }
    }
}
