/*
 * Clears one column's values across a whole list of circuits. The breaker and cable columns delete
 * those devices. The extra-devices column empties the device lists and re-hosts only the circuits
 * that changed. Any other column gets an empty string or zero written through the column's paste
 * path, with the type read from the first circuit.
 */
using DraneDex.Controllers;
using DraneDex.Model.Interfaces.Devices;
using DraneDex.Model.Interfaces.Electrical;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;

namespace DraneDex.UI.MainWindow.ElectricalDataView.Helpers
{
    public class ElectricalCircuitCellsEditor
    {
        /// <summary>
        /// Only the column of cellInfo is used to pick the property, and its row item is not read.
        /// The same clearing is then applied to every circuit in the list.
        /// </summary>
        public static void DeletePropertyValues(List<IElectricalCircuit> electricalCircuits, DataGridCellInfo cellInfo)
        {
            var propertyName = cellInfo.Column.GetBindingPropertyName(false);

            switch (propertyName)
            {
                case nameof(IElectricalDeviceContainer.CircuitBreaker):
                    electricalCircuits.ForEach(n => n.Devices.DeleteCircuitBreaker());
                    break;
                case nameof(IElectricalDeviceContainer.Cable):
                    electricalCircuits.ForEach(n => n.Devices.DeleteCable());
                    break;
                case nameof(IDeviceContainer.AdditionalDevicesAsString):
                    DeleteAdditionalDevices(electricalCircuits);
                    break;

                default:
                    ClearPropertyValues(electricalCircuits, cellInfo);
                    break;
            }
        }

        /// <summary>
        /// Circuits that hold any extra or auxiliary device, on themselves or on their breaker
        /// instance, have those lists cleared and are re-hosted with HostDevicesController.
        /// Circuits holding none are left as they are.
        /// </summary>
        private static void DeleteAdditionalDevices(List<IElectricalCircuit> electricalCircuits)
        {
            // Changed circuits are gathered first and re-hosted only after all clearing is done.
            // Circuits that had nothing to remove are not passed to HostDevicesController.
            var updateCircuits = new List<IElectricalCircuit>();

            electricalCircuits.ForEach(n =>
            {
                if (n.Devices.AdditionalDevices.Any() || n.Devices.AuxiliaryDevices.Any() ||
                    n.Devices.CircuitBreakerInstance?.AdditionalDevices.Any() == true ||
                    n.Devices.CircuitBreakerInstance?.AuxiliaryDevices.Any() == true)
                {
                    n.Devices.AdditionalDevices.Clear();
                    n.Devices.AuxiliaryDevices.Clear();
                    n.Devices.CircuitBreakerInstance?.AdditionalDevices.Clear();
                    n.Devices.CircuitBreakerInstance?.AuxiliaryDevices.Clear();
                    updateCircuits.Add(n);
                }
            });

            updateCircuits.ForEach(n => SytaDorController.HostDevicesController.HostDevices(n.Devices));
        }

        private static void ClearPropertyValues(List<IElectricalCircuit> electricalCircuits, DataGridCellInfo cellInfo)
        {
            var column = cellInfo.Column;
            // The type found on the first circuit is used for all circuits. Columns of any other
            // type, such as bool or an enum, stay unchanged, and an empty list changes nothing.
            var propertyType = column.GetBindingPropertyType(electricalCircuits.FirstOrDefault());

            if (propertyType == typeof(string))
                electricalCircuits.ForEach(n => column.OnPastingCellClipboardContent(n, string.Empty));
            else if (propertyType == typeof(double))
                electricalCircuits.ForEach(n => column.OnPastingCellClipboardContent(n, 0));
            else if (propertyType == typeof(int))
                electricalCircuits.ForEach(n => column.OnPastingCellClipboardContent(n, 0));
        }
    }
}
