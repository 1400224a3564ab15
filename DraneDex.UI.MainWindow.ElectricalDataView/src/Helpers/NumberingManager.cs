/*
 * Numbers one designation column of electrical circuits, picked by the property the current data
 * grid cell is bound to: circuit, cable or circuit breaker designation. The public methods resolve
 * that property name and pass either a given circuit list or each panel's child circuits to the
 * private dispatcher. Each routine splits the first circuit's current value with PrefixValueSuffix
 * and writes prefix, a per-circuit incremented number and suffix in list order. Exceptions are
 * logged and swallowed, so writes made before a failure stay in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using DraneDex.Helpers.Common;
using DraneDex.Model.Elements.Electrical;
using DraneDex.Model.Interfaces.Common;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.ServicePrograms.Logger;
using DraneDex.UI.MainWindow.ElectricalDataView;

namespace DraneDex.UI.MainWindow.ElectricalDataView.Helpers
{
    public class NumberingManager
    {
        public static void NumberingDesignationInAllPanels(DataGridCellInfo currentCell)
        {
            try
            {
                var propertyName = DataGridHelper.GetBindingPropertyName(currentCell, false);
                var panels = ElectricalData.ElectricalPanels;
                foreach (var panel in panels)
                {
                    // Each panel is numbered on its own, so every panel restarts from its own
                    // first circuit's value.
                    var selectedCircuits = panel.ChildElectricalCircuits.ToList();
                    NumberingDesignation(propertyName, selectedCircuits);
                }
            }
            catch (Exception e)
            {
                Logger.Error(e);
            }
        }

        public static void NumberingDesignation(DataGridCellInfo currentCell, IList<IElectricalCircuit> selectedCircuits)
        {
            try
            {
                var propertyName = DataGridHelper.GetBindingPropertyName(currentCell, false);
                NumberingDesignation(propertyName, selectedCircuits);
            }
            catch (Exception e)
            {
                Logger.Error(e);
            }
        }

        private static void NumberingDesignation(string propertyName, IList<IElectricalCircuit> selectedCircuits)
        {
            // Returning on an empty list keeps the routines' ElementAt(0) from throwing.
            if (selectedCircuits.IsEmpty()) return;


            // A property name matching no case leaves the circuits unchanged.
            switch (propertyName)
            {
                case nameof(IElectricalCircuit.CircuitDesignation):
                    NumberingCircuitDesignation(selectedCircuits);
                    break;
                case nameof(IElectricalCircuit.CableDesignation):
                    NumberingCableDesignation(selectedCircuits);
                    break;
                case nameof(Model.Interfaces.Devices.IElectricalDeviceContainer.CircuitBreakerDesignation):
                    NumberingCircuitBreakerDesignation(selectedCircuits);
                    break;
            }
        }


        private static void NumberingCircuitDesignation(IList<IElectricalCircuit> selectedCircuits)
        {
            var firstCircuit = selectedCircuits.ElementAt(0);
            var sourceValue = firstCircuit.CircuitDesignation;
            // Example: 'P1.3' splits into 'P1.', 3 and '', so three circuits become P1.3, P1.4 and
            // P1.5; an empty value starts at 1 after the panel name plus '.'.
            var result = new PrefixValueSuffix(sourceValue, firstCircuit.ElectricalPanel.Name + ".");

            foreach (var circuit in selectedCircuits)
            {
                // Value++ writes the current number and then advances it; a null Suffix from empty
                // source text prints as nothing.
                circuit.CircuitDesignation = $"{result.Prefix}{result.Value++}{result.Suffix}";
            }
        }


        private static void NumberingCableDesignation(IList<IElectricalCircuit> selectedCircuits)
        {
            var firstCircuit = selectedCircuits.ElementAt(0);
            var sourceValue = firstCircuit.CableDesignation;
            var result = new PrefixValueSuffix(sourceValue);

            foreach (var circuit in selectedCircuits)
            {
                circuit.CableDesignation = $"{result.Prefix}{result.Value++}{result.Suffix}";
            }
        }


        private static void NumberingCircuitBreakerDesignation(IList<IElectricalCircuit> selectedCircuits)
        {
            var firstPower = selectedCircuits.FirstOrDefault();
            // Nothing is numbered unless the first circuit is a power circuit, even if later
            // circuits are power ones.
            if (!(firstPower?.IsPower ?? false)) return;

            var sourceValue = firstPower.Devices.CircuitBreakerDesignation;
            var result = new PrefixValueSuffix(sourceValue, "QF");
            // Non-power circuits are skipped and use up no number.
            var powers = selectedCircuits.Where(n => n.IsPower);
            foreach (var power in powers)
            {
                power.Devices.CircuitBreakerDesignation = $"{result.Prefix}{result.Value++}{result.Suffix}";
            }
        }
    }
}
