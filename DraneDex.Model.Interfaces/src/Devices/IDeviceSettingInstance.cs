/*
 * Device instance contract that carries a device setting.
 */
using Newtonsoft.Json;

namespace DraneDex.Model.Interfaces.Devices
{
    [JsonObject(MemberSerialization.OptIn)]
    public interface IDeviceSettingInstance : IDeviceInstance
    {
        IDeviceSetting DeviceSetting { get; }

        /// <summary>
        /// Returns, as a double, the model id of the additional device at the given index; the next
        /// method does the same for auxiliary devices.
        /// </summary>
        double GetAdditionalDeviceModelId(int index);

        double GetAuxiliaryDeviceModelId(int index);
    }
}
