/*
 * Builds a serializable snapshot of a switch-disconnector instance, holding the base DeviceInfo
 * identifiers and nested device lists plus its trip unit settings under the short JSON key "TU".
 * The trip unit entry is written only when one exists, so a breaker without a trip unit serializes
 * without that key.
 */
using System.Linq;
using DraneDex.Model.Interfaces.Electrical;
using Newtonsoft.Json;

namespace DraneDex.Controllers.DevicesManager.DeviceInfoSaver
{
    public class CircuitBreakerInfo : DeviceInfo
    {
        [JsonProperty("TU")]
        public TripUnitInfo TripUnitInfo { get; set; }

        public bool ShouldSerializeTripUnitInfo() => TripUnitInfo != null;

        public static CircuitBreakerInfo Create(ISwitchDisconnectorInstance switchDisconnectorInstance)
        {
            // A null instance yields null, and PowerDeviceContainerInfo's
            // ShouldSerializeCircuitBreaker then leaves the "CB" key out of the JSON.
            if (switchDisconnectorInstance == null) return null;

            var circuitBreakerInfo = new CircuitBreakerInfo
            {
                ProductModelId = switchDisconnectorInstance.ProductModel.Id,
                ProductIndex = switchDisconnectorInstance.Product.Index,
                DeviceInstanceId = switchDisconnectorInstance.Id,
                AdditionalDevices = new System.Collections.Generic.List<DeviceInfo>(switchDisconnectorInstance.AdditionalDevices.Select(DeviceInfo.Create)),
                AuxiliaryDevices = new System.Collections.Generic.List<DeviceInfo>(switchDisconnectorInstance.AuxiliaryDevices.Select(DeviceInfo.Create)),
                TripUnitInfo = TripUnitInfo.Create(switchDisconnectorInstance.TripUnitInstance)
            };

            return circuitBreakerInfo;
        }
    }
}
