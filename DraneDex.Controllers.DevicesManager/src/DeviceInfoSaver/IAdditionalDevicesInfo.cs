/*
 * Shared shape for entries that carry additional and auxiliary device lists. It fixes their JSON
 * keys so that the converter's loaders can walk any of them.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace DraneDex.Controllers.DevicesManager.DeviceInfoSaver
{
    public interface IAdditionalDevicesInfo
    {
        [JsonProperty("Add")]
        List<DeviceInfo> AdditionalDevices { get; set; }

        [JsonProperty("Aux")]
        List<DeviceInfo> AuxiliaryDevices { get; set; }

        bool ShouldSerializeAdditionalDevices();

        bool ShouldSerializeAuxiliaryDevices();
    }
}
