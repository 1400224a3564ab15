/*
 * Holds the identifiers needed to recreate one device instance (product model id, product index
 * and instance id) together with the device's additional and auxiliary devices, which the
 * recursive Create nests to any depth. Short JSON keys keep the stored string compact. The
 * ShouldSerialize methods omit ids of zero or below and null or empty lists.
 */
using System.Collections.Generic;
using System.Linq;
using DraneDex.Model.Interfaces.Devices;
using Newtonsoft.Json;

namespace DraneDex.Controllers.DevicesManager.DeviceInfoSaver
{
    public class DeviceInfo : IAdditionalDevicesInfo
    {
        [JsonProperty("PM")]
        public int ProductModelId { get; set; }

        [JsonProperty("P")]
        public int ProductIndex { get; set; }

        [JsonProperty("Id")]
        public int DeviceInstanceId { get; set; }

        public List<DeviceInfo> AdditionalDevices { get; set; } = new List<DeviceInfo>();

        public List<DeviceInfo> AuxiliaryDevices { get; set; } = new List<DeviceInfo>();

        /// <summary>
        /// Zero counts as unset, and the loaders in DeviceToJsonConverter likewise skip entries
        /// whose model id or index is below 1.
        /// </summary>
        public bool ShouldSerializeProductModelId() => ProductModelId > 0;

        public bool ShouldSerializeProductIndex() => ProductIndex > 0;

        public bool ShouldSerializeDeviceInstanceId() => DeviceInstanceId > 0;

        public bool ShouldSerializeAdditionalDevices() => AdditionalDevices?.Any() == true;

        public bool ShouldSerializeAuxiliaryDevices() => AuxiliaryDevices?.Any() == true;

        public static DeviceInfo Create(IDeviceInstance deviceInstance)
        {
            if (deviceInstance == null) return null;

            var deviceInfo = new DeviceInfo
            {
                ProductModelId = deviceInstance.ProductModel.Id,
                ProductIndex = deviceInstance.Product.Index,
                DeviceInstanceId = deviceInstance.Id,
                AdditionalDevices = new List<DeviceInfo>(deviceInstance.AdditionalDevices.Select(Create)),
                AuxiliaryDevices = new List<DeviceInfo>(deviceInstance.AuxiliaryDevices.Select(Create))
            };

            return deviceInfo;
        }
    }
}
