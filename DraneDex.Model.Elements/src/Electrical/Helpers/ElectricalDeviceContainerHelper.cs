/*
 * Static helpers that move, list and flatten the devices held by electrical device containers.
 * SetExistAdditionalDevices copies the current breaker's additional and auxiliary devices onto a
 * replacement switch disconnector. GetAdditionalDevicesAsString joins device product model names
 * into one string. GetAllDeviceInstances turns an IDeviceContainer into an IElectrical and
 * switches on ElectricalType to reach the circuit or panel overload. Both overloads put the
 * breaker group from GetCircuitDeviceInstances ahead of what DeviceContainerHelper returns, and
 * the panel overload also appends each child circuit's AllDeviceInstances.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

using DraneDex.Model.Interfaces.Devices;
using DraneDex.Model.Interfaces.Electrical;

namespace DraneDex.Model.Elements.Electrical.Helpers
{
    internal static class ElectricalDeviceContainerHelper
    {
        /// <summary>
        /// Each device kind is copied on its own, and only when the new value has none of that
        /// kind, so its existing lists are never overwritten or doubled. Example: a breaker with 2
        /// additional devices and 0 auxiliary, and a new value with 0 additional and 1 auxiliary,
        /// leaves the new value with the 2 additional devices and its own 1 auxiliary.
        /// </summary>
        internal static void SetExistAdditionalDevices(IElectricalDeviceContainer deviceContainer, ISwitchDisconnectorInstance newValue)
        {
            if (deviceContainer.CircuitBreakerInstance == null && newValue == null)
                return;

            // Empty collections stand in when there is no breaker, so the Any() checks below are
            // false and nothing is copied.
            var existAdditionalDevices = deviceContainer.CircuitBreakerInstance?.AdditionalDevices ?? new ObservableCollection<IDeviceInstance>();
            var existAuxiliaryDevices = deviceContainer.CircuitBreakerInstance?.AuxiliaryDevices ?? new ObservableCollection<IDeviceInstance>();

            if (newValue == null)
                return;

            if (existAdditionalDevices.Any() && !newValue.AdditionalDevices.Any())
                newValue.AddAdditionalDevices(existAdditionalDevices);

            if (existAuxiliaryDevices.Any() && !newValue.AuxiliaryDevices.Any())
                newValue.AddAuxiliaryDevices(existAuxiliaryDevices);
        }

        /// <summary>
        /// Order is the container's additional devices, its auxiliary devices, then the breaker's
        /// additional and auxiliary devices; the breaker itself is not named. Example: container
        /// additional "A" plus breaker auxiliary "B" gives "A, B".
        /// </summary>
        internal static string GetAdditionalDevicesAsString(IElectricalDeviceContainer powerDeviceContainer)
        {
            return string.Join(", ", powerDeviceContainer.AdditionalDevices
                .Concat(powerDeviceContainer.AuxiliaryDevices)
                .Concat(powerDeviceContainer.CircuitBreakerInstance?.AdditionalDevices ?? new ObservableCollection<IDeviceInstance>())
                .Concat(powerDeviceContainer.CircuitBreakerInstance?.AuxiliaryDevices ?? new ObservableCollection<IDeviceInstance>())
                .Select(n => n.ProductModel.Name));
        }

        /// <summary>
        /// ReferenceElement must implement IElectrical, otherwise an InvalidCastException is
        /// thrown.
        /// </summary>
        internal static IEnumerable<IDeviceInstance> GetAllDeviceInstances(IDeviceContainer deviceContainer)
        {
            var electrical = deviceContainer.ReferenceElement as IElectrical;

            if (electrical == null)
                throw new InvalidCastException($"{deviceContainer.ReferenceElement} is not a {nameof(IElectrical)}");

            switch (electrical.ElectricalType)
            {
                // A plain electrical element holds no devices, so it yields an empty list.
                case Interfaces.Electrical.ElectricalType.ElectricalElement:
                    return new List<IDeviceInstance>();
                case Interfaces.Electrical.ElectricalType.ElectricalCircuit:
                    return GetAllDeviceInstances(electrical.AsElectricalCircuit);
                // Panels, section panels and transformers share the panel overload.
                case Interfaces.Electrical.ElectricalType.ElectricalPanel:
                case Interfaces.Electrical.ElectricalType.ElectricalSectionPanel:
                case Interfaces.Electrical.ElectricalType.ElectricalTransformer:
                    return GetAllDeviceInstances(electrical.AsElectricalPanel);
                // Any other ElectricalType throws, reusing the default ArgumentOutOfRangeException
                // message.
                default:
                    throw new ArgumentOutOfRangeException(nameof(IElectrical.ElectricalType), electrical.ElectricalType, new ArgumentOutOfRangeException().Message);
            }
        }

        internal static IEnumerable<IDeviceInstance> GetAllDeviceInstances(IElectricalCircuit electricalCircuit)
        {
            return GetCircuitDeviceInstances(electricalCircuit.Devices).Concat(
                DeviceContainerHelper.GetAllDeviceInstances(electricalCircuit.Devices));
        }

        /// <summary>
        /// Devices below the panel come from each child circuit's AllDeviceInstances, so deeper
        /// nesting depends on that property.
        /// </summary>
        internal static IEnumerable<IDeviceInstance> GetAllDeviceInstances(IElectricalPanel electricalPanel)
        {
            return GetCircuitDeviceInstances(electricalPanel.Devices)
                .Concat(DeviceContainerHelper.GetAllDeviceInstances(electricalPanel.Devices))
                .Concat(electricalPanel.ElectricalCircuits.SelectMany(n => n.Devices.AllDeviceInstances));
        }

        /// <summary>
        /// Returns the breaker followed by its additional and auxiliary devices. An empty list is
        /// returned when there is no breaker.
        /// </summary>
        private static IEnumerable<IDeviceInstance> GetCircuitDeviceInstances(IElectricalDeviceContainer devices)
        {
            if (devices.CircuitBreakerInstance == null)
                return new List<IDeviceInstance>();

            var result = new List<IDeviceInstance> { devices.CircuitBreakerInstance };
            result.AddRange(devices.CircuitBreakerInstance.AdditionalDevices);
            result.AddRange(devices.CircuitBreakerInstance.AuxiliaryDevices);

            return result;
        }
    }
}
