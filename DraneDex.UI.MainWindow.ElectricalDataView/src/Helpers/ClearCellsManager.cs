/*
 * Clears the selected cells of a data grid one cell at a time. Device columns (circuit breaker,
 * cable, extra devices) are cleared by deleting or emptying the objects behind them. Any other
 * column bound to a string, double or int gets an empty string or zero written through the
 * column's own paste path. Exceptions are logged, not rethrown.
 */
using DraneDex.Controllers;
using DraneDex.Model.Interfaces.Devices;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.ServicePrograms.Logger;
using System;
using System.Windows.Controls;

namespace DraneDex.UI.MainWindow.ElectricalDataView.Helpers
{
    public static class ClearCellsManager
    {
        public static void ClearSelectedCells(DataGrid dataGrid)
        {
            // The try wraps the whole loop, so an exception on one cell is logged and the
            // remaining cells stay uncleared.
            try
            {
                if (dataGrid == null)
                    return;

                foreach (var cell in dataGrid.SelectedCells)
                {
                    ClearCell(cell);
                }
            }
            catch (Exception e)
            {
                Logger.Error(e);
            }
        }

        /// <summary>
        /// Works out from the cell's column binding which property the cell shows, then clears that
        /// property on the row item.
        /// </summary>
        private static void ClearCell(this DataGridCellInfo cell)
        {
            var item = cell.Item;
            var column = cell.Column;
            var propertyName = column.GetBindingPropertyName(false);

            // Each case applies only when the row item has the matching type. When the type check
            // fails, control leaves the switch with no default and falls through to the generic
            // clearing below.
            switch (propertyName)
            {
                case nameof(IElectricalDeviceContainer.CircuitBreaker) when item is IElectricalDeviceContainer container:
                    container.DeleteCircuitBreaker();
                    return;

                case nameof(IElectricalDeviceContainer.Cable) when item is IElectricalCircuit circuit:
                    circuit.Devices.DeleteCable();
                    return;

                // Empties both device lists on the container and on its breaker instance, if any,
                // then hands the container back to HostDevicesController.
                case nameof(IDeviceContainer.AdditionalDevicesAsString) when item is IDeviceContainer container:
                    container.AdditionalDevices.Clear();
                    container.AuxiliaryDevices.Clear();
                    
                    if(container is IElectricalDeviceContainer elcontainer)
                    {
                        elcontainer.CircuitBreakerInstance?.AdditionalDevices.Clear();
                        elcontainer.CircuitBreakerInstance?.AuxiliaryDevices.Clear();
                    }

                    SytaDorController.HostDevicesController.HostDevices(container);
                    return;
            }

            // Properties of any other type, such as bool or an enum, are left unchanged.
            var propertyType = column.GetBindingPropertyType(item);
            if (propertyType == typeof(string))
                column.OnPastingCellClipboardContent(item, string.Empty);
            else if (propertyType == typeof(double))
                column.OnPastingCellClipboardContent(item, 0);
            else if (propertyType == typeof(int))
                column.OnPastingCellClipboardContent(item, 0);
        }
    }
}
