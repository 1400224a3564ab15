/*
 * Collects devices and device id strings from a device container by reading each of its public
 * instance properties through reflection and keeping single device instances and
 * ObservableCollection<IDeviceInstance> lists, while cable values are skipped. Further helpers
 * join additional and auxiliary product types, sum cabinet module counts for one module type, and
 * rescale a circuit's cable lengths when its cable count changes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using DraneDex.Model.Elements.Devices;
using DraneDex.Model.Interfaces.Devices;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Enums.Devices;

namespace DraneDex.Model.Elements.Electrical.Helpers
{
    public static class DeviceContainerHelper
    {
        public static IEnumerable<IDevice> GetAllDevices(this IDeviceContainer deviceContainer)
        {
            var propertyNames = GetPropertyNames(deviceContainer);
            var devices = new List<IDevice>();
            foreach (var propertyName in propertyNames)
            {
                // Each property is read by name and its value dispatched by runtime type; values
                // of any other type contribute nothing.
                var obj = deviceContainer.GetType().GetProperty(propertyName)?.GetValue(deviceContainer);
                AddDevicesObject(devices, obj);
            }
            return devices;
        }

        private static void AddDevicesObject(List<IDevice> devices, object obj)
        {
            switch (obj)
            {
                // A cable is also held as the container's CableInstance, which adds it once.
                case AbstractCable _:
                    return;
                // An instance whose Device is null is skipped along with its additional and
                // auxiliary devices.
                case IDeviceInstance deviceInstance when deviceInstance.Device != null:
                    AddDevices(devices, deviceInstance);
                    return;
                // Only an ObservableCollection<IDeviceInstance> matches; a collection declared
                // with a narrower element type does not.
                case ObservableCollection<IDeviceInstance> deviceInstances:
                {
                    foreach (var n in deviceInstances)
                        AddDevices(devices, n);
                    break;
                }
            }
        }

        private static void AddDevices(List<IDevice> devices, IDeviceInstance deviceInstance)
        {
            // Main device first, then additional, then auxiliary; nothing is deduplicated, within
            // one instance or across properties.
            devices.Add(deviceInstance.Device);
            devices.AddRange(deviceInstance.AdditionalDevices.Select(n => n.Device));
            devices.AddRange(deviceInstance.AuxiliaryDevices.Select(n => n.Device));
        }

        public static IEnumerable<string> GetDeviceIds(this IDeviceContainer deviceContainer)
        {
            var propertyNames = GetPropertyNames(deviceContainer).ToList();
            var deviceIds = new List<string>();
            foreach (var propertyName in propertyNames)
            {
                var obj = deviceContainer.GetType().GetProperty(propertyName)?.GetValue(deviceContainer);
                AddDeviceId(obj, deviceIds);
            }
            return deviceIds;
        }

        private static void AddDeviceId(object obj, ICollection<string> deviceIds)
        {
            switch (obj)
            {
                // A cable is also held as the container's CableInstance, which adds its id once.
                case AbstractCable _:
                    return;
                case IDeviceInstance deviceInstance when deviceInstance.Device != null:
                    // Each qualifying instance adds exactly one entry.
                    deviceIds.Add(deviceInstance.GetIdsDeviceAsString());
                    return;
                case ObservableCollection<IDeviceInstance> deviceInstances:
                {
                    foreach (var n in deviceInstances)
                        deviceIds.Add(n.GetIdsDeviceAsString());
                    break;
                }
            }
        }

        private static IEnumerable<string> GetPropertyNames(object deviceContainer)
        {
            return deviceContainer.GetType().GetProperties(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public).Select(n => n.Name);
        }

        public static IEnumerable<IDeviceInstance> GetAllDeviceInstances(IDeviceContainer deviceContainer) => deviceContainer.AdditionalDevices.Concat(deviceContainer.AuxiliaryDevices);

        /// <summary>
        /// Devices that are not ICabinetDevice are ignored. Example: cabinet devices of the
        /// requested type with 2 and 3 modules plus one of another type with 4 give 5.
        /// </summary>
        public static int GetAllModulesNumber(IDeviceContainer deviceContainer, ModuleType moduleType) => deviceContainer.AllDeviceInstances.Select(n => n.Device).OfType<ICabinetDevice>().Select(n => n.DeviceSize).Where(n => n.ModuleType == moduleType).Sum(n => n.NumberModules);

        internal static string GetAdditionalDevicesAsString(this IDeviceContainer deviceContainer) => string.Join(", ", deviceContainer.AdditionalDevices.Concat(deviceContainer.AuxiliaryDevices).Select(n => n.Product.Type));

        /// <summary>
        /// A missing circuit breaker instance contributes empty lists, leaving only the container's
        /// own additional then auxiliary product types, comma-separated.
        /// </summary>
        internal static string GetAdditionalDevicesAsString(this IElectricalDeviceContainer deviceContainer) => string.Join(", ", (deviceContainer.CircuitBreakerInstance?.AdditionalDevices ?? new ObservableCollection<IDeviceInstance>()).Concat(deviceContainer.CircuitBreakerInstance?.AuxiliaryDevices ?? new ObservableCollection<IDeviceInstance>()).Concat(deviceContainer.AdditionalDevices).Concat(deviceContainer.AuxiliaryDevices).Select(n => n.Product.Type));

        internal static void SpecifyCableLength(IElectricalCircuit electricalCircuit, int oldCablesCount, int newCablesCount)
        {
            // A maximum within 0.001 of zero counts as unset and is filled from the current length
            // first, so it keeps the unscaled value.
            if (Math.Abs(electricalCircuit.CableLengthMax) < 0.001)
                electricalCircuit.CableLengthMax = electricalCircuit.CableLength;
            // Both lengths scale by new over old count, multiplying before dividing: 100 going
            // from 2 cables to 3 becomes 100 * 3 / 2 = 150.
            electricalCircuit.CableLength = electricalCircuit.CableLength * newCablesCount / oldCablesCount;
            electricalCircuit.CableLengthInCableTray = electricalCircuit.CableLengthInCableTray * newCablesCount / oldCablesCount;
        }
    }
}
