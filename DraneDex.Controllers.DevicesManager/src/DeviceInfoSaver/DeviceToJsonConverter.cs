/*
 * Converts device containers to compact JSON and rebuilds their devices from that JSON. Convert
 * dispatches on container type: an electrical container with a power reference gets a
 * PowerDeviceContainerInfo with a circuit breaker, and any other container gets a plain
 * DeviceContainerInfo, with the string also stored in DevicesAsJson. GetDevicesFromJson always
 * reads the power shape, resolves each stored id through IDevicesManager, creates and attaches
 * instances while a RefreshDevicesLock is held, and refreshes DevicesAsJson afterwards. Entries
 * with ids below 1, or whose device cannot be found, are skipped.
 */
using DraneDex.Controllers.Locker;
using DraneDex.Model.Interfaces.Controllers;
using DraneDex.Model.Interfaces.Devices;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Enums.Devices;
using DraneDex.Model.Elements.Devices;
using Newtonsoft.Json;
using DraneDex.ServicePrograms.Logger;

namespace DraneDex.Controllers.DevicesManager.DeviceInfoSaver
{
    public class DeviceToJsonConverter : IDeviceToJsonConverter
    {
        public string Convert(IDeviceContainer deviceContainer)
        {
            // The pattern match routes electrical containers to the overload below even when the
            // caller's static type is IDeviceContainer, so their cable or breaker is captured.
            if (deviceContainer is IElectricalDeviceContainer electricalDeviceContainer)
            {
                return Convert(electricalDeviceContainer);
            }

            string json = JsonConvert.SerializeObject(DeviceContainerInfo.Create(deviceContainer));
            deviceContainer.DevicesAsJson = json;

            return json;
        }

        public string Convert(IElectricalDeviceContainer electricalDeviceContainer)
        {
            // Only power references get a circuit breaker entry. JsonConvert serializes the
            // runtime type, so the "CB" key still appears despite the cast.
            var deviceContainerInfo = electricalDeviceContainer.ReferenceElectrical.IsPower
                ? (DeviceContainerInfo)PowerDeviceContainerInfo.Create(electricalDeviceContainer)
                : DeviceContainerInfo.Create(electricalDeviceContainer);

            string json = JsonConvert.SerializeObject(deviceContainerInfo);
            electricalDeviceContainer.DevicesAsJson = json;

            return json;
        }

        public void GetDevicesFromJson(IDevicesManager devicesManager, IElectricalDeviceContainer electricalDeviceContainer, string json)
        {
            // All device additions happen while the lock is held, and RefreshDevicesAsJson runs
            // only after it is disposed. An early return on a null result skips that refresh.
            using (new RefreshDevicesLock(false))
            {
                // The power shape reads every key that either Convert overload writes. JSON from a
                // non-power container simply leaves CircuitBreaker null.
                var powerDeviceContainerInfo = JsonConvert.DeserializeObject<PowerDeviceContainerInfo>(json);
                if (powerDeviceContainerInfo == null) return;

                // A cable is restored only for electrical circuits. For any other electrical type
                // a stored cable entry is ignored.
                if (electricalDeviceContainer.ReferenceElectrical.ElectricalType == ElectricalType.ElectricalCircuit)
                    SetCable(devicesManager, electricalDeviceContainer.ReferenceElectrical.AsElectricalCircuit, powerDeviceContainerInfo);

                // The breaker is set before the container's own lists are added. Its nested
                // devices go onto the breaker, not onto the container.
                SetCircuitBreaker(devicesManager, electricalDeviceContainer, powerDeviceContainerInfo);
                AddAdditionalDevices(devicesManager, electricalDeviceContainer, powerDeviceContainerInfo);
                AddAuxiliaryDevices(devicesManager, electricalDeviceContainer, powerDeviceContainerInfo);
            }

            electricalDeviceContainer.RefreshDevicesAsJson();
        }

        /// <summary>
        /// Only the container's own additional and auxiliary lists are restored here; a cable or
        /// breaker in the JSON is ignored.
        /// </summary>
        public void GetDevicesFromJson(IDevicesManager devicesManager, IDeviceContainer deviceContainer, string json)
        {
            using (new RefreshDevicesLock(false))
            {
                var powerDeviceContainerInfo = JsonConvert.DeserializeObject<PowerDeviceContainerInfo>(json);
                if (powerDeviceContainerInfo == null) return;

                AddAdditionalDevices(devicesManager, deviceContainer, powerDeviceContainerInfo);
                AddAuxiliaryDevices(devicesManager, deviceContainer, powerDeviceContainerInfo);
            }

            deviceContainer.RefreshDevicesAsJson();
        }

        #region Private Methods

        private static void SetCable(IDevicesManager devicesManager,
            IElectricalCircuit electricalCircuit, PowerDeviceContainerInfo powerDeviceContainerInfo)
        {
            if (electricalCircuit == null) return;
            
            var deviceInfo = powerDeviceContainerInfo.Cable;

            if (deviceInfo == null || deviceInfo.ProductModelId < 1 || deviceInfo.ProductIndex < 1) return;

            // The first lookup uses model and index. If it fails, a second lookup restricted to
            // DeviceType.PowerCable is tried, and only when both return null is a warning logged
            // and the cable left as it was.
            var device = devicesManager.GetDevice(deviceInfo.ProductModelId, deviceInfo.ProductIndex, false) 
                ?? devicesManager.GetDevice(DeviceType.PowerCable, deviceInfo.ProductModelId, deviceInfo.ProductIndex, false);

            if (device == null)
            {
                Logger.Warn($"IProductModel [{deviceInfo.ProductModelId}] was not found in the database and among families.");
                return;
            }

            electricalCircuit.Devices.CableInstance = device.CreateDeviceInstance(deviceInfo.DeviceInstanceId);
        }

        private static void SetCircuitBreaker(IDevicesManager devicesManager,
            IElectricalDeviceContainer electricalDeviceContainer, PowerDeviceContainerInfo powerDeviceContainerInfo)
        {
            var circuitBreakerInfo = powerDeviceContainerInfo.CircuitBreaker;

            if (circuitBreakerInfo == null || circuitBreakerInfo.ProductModelId < 1 || circuitBreakerInfo.ProductIndex < 1) return;

            // Unlike the cable, a breaker that cannot be found is skipped silently, with no
            // fallback lookup and no log entry.
            var device = devicesManager.GetDevice(circuitBreakerInfo.ProductModelId, circuitBreakerInfo.ProductIndex, true);

            if (device == null) return;

            // The following steps read the breaker back from the container, so this assignment
            // must come first.
            electricalDeviceContainer.CircuitBreakerInstance =
                new SwitchDisconnectorInstance(device, circuitBreakerInfo.DeviceInstanceId);

            AddAdditionalDevices(devicesManager, electricalDeviceContainer.CircuitBreakerInstance, circuitBreakerInfo);
            AddAuxiliaryDevices(devicesManager, electricalDeviceContainer.CircuitBreakerInstance, circuitBreakerInfo);

            SetTripUnitSettings(electricalDeviceContainer.CircuitBreakerInstance, circuitBreakerInfo);
        }

        private static void SetTripUnitSettings(ISwitchDisconnectorInstance circuitBreakerInstance, CircuitBreakerInfo circuitBreakerInfo)
        {
            // Settings are copied only when the new breaker has a trip unit and the JSON carried
            // one. Omitted keys deserialize as 0 or false and are written as such.
            if (circuitBreakerInstance?.TripUnitInstance == null || circuitBreakerInfo?.TripUnitInfo == null)
                return;

            var targetTripUnit = circuitBreakerInstance.TripUnitInstance;
            var source = circuitBreakerInfo.TripUnitInfo;

            targetTripUnit.Ii = source.Ii;
            targetTripUnit.Io = source.Io;
            targetTripUnit.Ir = source.Ir;
            targetTripUnit.Isd = source.Isd;
            targetTripUnit.I2t = source.I2t;
            targetTripUnit.IiDeactivated = source.IiDeactivated;
            targetTripUnit.TripClass = source.TripClass;
            targetTripUnit.Tr = source.Tr;
            targetTripUnit.Tsd = source.Tsd;
        }

        private static void AddAdditionalDevices(IDevicesManager devicesManager,
            IAdditionalDeviceContainer additionalDeviceContainer, IAdditionalDevicesInfo additionalDevicesInfo)
        {
            foreach (var deviceInfo in additionalDevicesInfo.AdditionalDevices)
            {
                // Each bad entry is skipped on its own, so the rest of the list is still added.
                if (deviceInfo == null || deviceInfo.ProductModelId < 1 || deviceInfo.ProductIndex < 1) continue;

                var device = devicesManager.GetDevice(deviceInfo.ProductModelId, deviceInfo.ProductIndex, true);

                if (device == null) continue;

                var additionalDeviceInstance = device.CreateDeviceInstance(deviceInfo.DeviceInstanceId);

                additionalDeviceContainer.AddAdditionalDevice(additionalDeviceInstance);

                // Only this entry's auxiliary list is applied to the new instance.
                AddAuxiliaryDevices(devicesManager, additionalDeviceInstance, deviceInfo);
            }
        }

        private static void AddAuxiliaryDevices(IDevicesManager devicesManager,
            IAuxiliaryDeviceContainer auxiliaryDeviceContainer, IAdditionalDevicesInfo auxiliaryDevicesInfo)
        {
            foreach (var deviceInfo in auxiliaryDevicesInfo.AuxiliaryDevices)
            {
                if (deviceInfo == null || deviceInfo.ProductModelId < 1 || deviceInfo.ProductIndex < 1) continue;

                var device = devicesManager.GetDevice(deviceInfo.ProductModelId, deviceInfo.ProductIndex, true);

                if (device == null) continue;

                var auxiliaryDeviceInstance = device.CreateDeviceInstance(deviceInfo.DeviceInstanceId);

                auxiliaryDeviceContainer.AddAuxiliaryDevice(auxiliaryDeviceInstance);
            }
        }

        #endregion
    }
}
