/*
 * Concrete instance type that the setting class creates, adding nothing to the base behaviour.
 */
using DraneDex.Model.Interfaces.Devices;

namespace DraneDex.Model.Elements.Devices.Settings
{
    /// <summary>
    /// Specialized DeviceSettingInstance
    /// </summary>
    public class DeviceSettingInstance : AbstractDeviceSettingInstance
    {
        public DeviceSettingInstance(IDevice device, int id) : base(device, id) { }
    }
}
