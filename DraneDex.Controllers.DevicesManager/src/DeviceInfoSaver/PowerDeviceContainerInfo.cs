/*
 * Extends the container snapshot with a circuit breaker under key "CB", used for containers whose
 * reference electrical is a power one. Create fills the cable only when the reference electrical
 * is an electrical circuit, and the breaker only when the container has one. A null cable or
 * breaker is left out of the JSON.
 */
using System.Collections.Generic;
using System.Linq;
using DraneDex.Model.Interfaces.Devices;
using Newtonsoft.Json;

namespace DraneDex.Controllers.DevicesManager.DeviceInfoSaver
{
    public class PowerDeviceContainerInfo : DeviceContainerInfo
    {
        [JsonProperty("CB")]
        public CircuitBreakerInfo CircuitBreaker { get; set; }

        public bool ShouldSerializeCircuitBreaker() => CircuitBreaker != null;

        public static PowerDeviceContainerInfo Create(IElectricalDeviceContainer electricalDeviceContainer)
        {
            var powerDeviceContainerInfo = new PowerDeviceContainerInfo
            {
                Cable = DeviceInfo.Create(electricalDeviceContainer.ReferenceElectrical.AsElectricalCircuit?.Devices.CableInstance),
                CircuitBreaker = CircuitBreakerInfo.Create(electricalDeviceContainer.CircuitBreakerInstance),
                AdditionalDevices = new List<DeviceInfo>(electricalDeviceContainer.AdditionalDevices.Select(DeviceInfo.Create)),
                AuxiliaryDevices = new List<DeviceInfo>(electricalDeviceContainer.AuxiliaryDevices.Select(DeviceInfo.Create))
            };

            return powerDeviceContainerInfo;
        }
    }
}
