/*
 * Turns a bound IElectricalCircuit into the wire view to show against its panel, choosing the view
 * by comparing the circuit's and the panel's phase counts. It returns null unless both the circuit
 * and its panel are power, and it converts one way only.
 */
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Electrical.Enums;
using DraneDex.UI.MainWindow.ElectricalDataView.Views.Wires;
using System;
using System.Globalization;
using System.Windows.Data;

namespace DraneDex.UI.MainWindow.ElectricalDataView.Views.Converters
{
    public class CircuitWiresConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is IElectricalCircuit circuit))
            {
                return null;
            }

            if (!circuit.IsPower)
            {
                return null;
            }

            var panel = circuit.ElectricalPanel;
            if (panel is null || !panel.IsPower)
            {
                return null;
            }

            // Matching phase counts always use the equal-phases view, whatever the count.
            if (circuit.PowerElectrical.PhasesNumber ==
                panel.PowerElectrical.PhasesNumber)
            {
                return new PanelCircuitEqualPhasesWiresView();
            }

            // A two-phase panel with a one-phase circuit, or a three-phase panel with a one- or
            // two-phase circuit, gets its own view; every other pair, including a circuit with
            // more phases than its panel, falls back to the equal-phases view.
            return panel.PowerElectrical.PhasesNumber switch
            {
                PhasesNumber.Two when circuit.PowerElectrical.PhasesNumber ==
                                     PhasesNumber.One
                    => new Panel2Circuit1WiresView(),
                PhasesNumber.Three => circuit.PowerElectrical.PhasesNumber switch
                {
                    PhasesNumber.One => new Panel3Circuit1WiresView(),
                    PhasesNumber.Two => new Panel3Circuit2WiresView(),
                    _ => new PanelCircuitEqualPhasesWiresView()
                },
                _ => (object)new PanelCircuitEqualPhasesWiresView()
            };
        }

        private static string PhasesNumberErrorMessage =>
            $"PhasesNumber of {nameof(IElectricalCircuit)} is greater than PhasesNumber of " +
            $"{nameof(IElectricalPanel)}";

        /// <summary>
        /// Throwing here means a binding using this converter must not write back to its source.
        /// </summary>
        public object ConvertBack(
            object value,
            Type targetType,
            object parameter,
            CultureInfo culture) =>
            throw new NotSupportedException();
    }
}
