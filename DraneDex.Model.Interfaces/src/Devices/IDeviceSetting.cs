/*
 * Contract pairing a device with its setting stored as a string.
 */
using Newtonsoft.Json;

namespace DraneDex.Model.Interfaces.Devices
{
    [JsonObject(MemberSerialization.OptIn)]
    public interface IDeviceSetting
    {
        IDevice Device { get; set; }

        string DeviceSettingAsString { get; set; }
    }
}
