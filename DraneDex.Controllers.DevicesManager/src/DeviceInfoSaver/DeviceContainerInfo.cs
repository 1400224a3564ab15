/*
 * Captures a device container's cable and its additional and auxiliary device lists as a
 * JSON-ready object, with each list entry built recursively by DeviceInfo.Create. Newtonsoft.Json
 * finds the ShouldSerialize methods by naming convention and uses them to drop a null cable and
 * empty lists from the output.
 */
using System.Collections.Generic;
using System.Linq;
using DraneDex.Model.Interfaces.Devices;
using Newtonsoft.Json;

namespace DraneDex.Controllers.DevicesManager.DeviceInfoSaver
{
    public class DeviceContainerInfo : IAdditionalDevicesInfo
    {
        [JsonProperty("C")]
        public DeviceInfo Cable { get; set; }

        public List<DeviceInfo> AdditionalDevices { get; set; } = new List<DeviceInfo>();

        public List<DeviceInfo> AuxiliaryDevices { get; set; } = new List<DeviceInfo>();

        public bool ShouldSerializeCable() => Cable != null;

        public bool ShouldSerializeAdditionalDevices() => AdditionalDevices.Any();

        public bool ShouldSerializeAuxiliaryDevices() => AuxiliaryDevices.Any();

        public static DeviceContainerInfo Create(IDeviceContainer deviceContainer)
        {
            var deviceContainerInfo = new DeviceContainerInfo
            {
                Cable = DeviceInfo.Create((deviceContainer as IElectricalDeviceContainer)?.CableInstance),
                AdditionalDevices = new List<DeviceInfo>(deviceContainer.AdditionalDevices.Select(DeviceInfo.Create)),
                AuxiliaryDevices = new List<DeviceInfo>(deviceContainer.AuxiliaryDevices.Select(DeviceInfo.Create))
            };

            return deviceContainerInfo;
        }
    }
}
