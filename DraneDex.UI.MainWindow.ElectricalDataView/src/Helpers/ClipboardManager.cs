/*
 * Copies and pastes circuit rows of the electrical grid. Copy builds a text table with one row per
 * distinct selected circuit and one tab-separated field per distinct selected column, and puts it
 * on the system clipboard. It also keeps the copied cable and breaker objects, lock flags and
 * phases in static typed lists. Paste lets the grid paste the text first. If the clipboard still
 * holds the text copied here, or holds no text, it then overwrites those columns with the kept
 * objects. The static fields are shared by every grid in the process and are replaced on each
 * Copy.
 */
using DraneDex.Helpers.Common.Comparer;
using DraneDex.Model.Interfaces.Devices;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Electrical.Enums;
using DraneDex.ServicePrograms.Logger;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace DraneDex.UI.MainWindow.ElectricalDataView.Helpers
{
    public static partial class ClipboardManager
    {
        /// <summary>
        /// Cables and circuit breakers share this list, in column order and then circuit order.
        /// Paste separates them again by type.
        /// </summary>
        private static IList<IDevice> _deviceClipboard;
        private static IList<bool> _lockCableLengthClipboard;
        private static IList<bool> _lockCalculateCircuitClipboard;
        /// <summary>
        /// Filled only from power circuits, like the breaker entries and the calculation lock
        /// flags.
        /// </summary>
        private static IList<Phase> _phaseClipboard;
        /// <summary>
        /// The exact text last placed on the system clipboard. Paste compares against it to tell
        /// whether the copy came from here.
        /// </summary>
        private static string _textClipboard;

        public static void Copy(IList<DataGridCellInfo> selectedCells)
        {
            try
            {
                if (selectedCells == null)
                    return;

                // Repeated rows and columns in the selection collapse to one each. Row items that
                // are not circuits are dropped.
                GetCircuitsAndColumns(selectedCells, out var circuits, out var columns);

                if (circuits.Any() == false)
                    return;

                var clipboardData = GetClipboardData(circuits, columns);
                SetTextClipboard(circuits.Count, columns.Count, clipboardData);
            }
            catch (Exception e)
            {
                Logger.Error(e);
            }
        }

        /// <summary>
        /// Returns a circuits-by-columns matrix of each column's copied cell text. Columns with no
        /// bound property name leave their matrix entries null. Along the way it rebuilds the typed
        /// lists from scratch.
        /// </summary>
        private static string[,] GetClipboardData(IReadOnlyList<IElectricalCircuit> circuits, IReadOnlyCollection<DataGridColumn> columns)
        {
            ResetLocalClipboards();
            var clipboardData = new string[circuits.Count, columns.Count];

            // The index is raised before the skip check, so a skipped column still takes its slot
            // and the matrix stays aligned with the columns list.
            var columnIndex = -1;

            foreach (var column in columns)
            {
                columnIndex++;

                var propertyName = column.GetBindingPropertyName(false);
                if (string.IsNullOrEmpty(propertyName))
                    continue;

                var circuitIndex = -1;

                foreach (var circuit in circuits)
                {
                    circuitIndex++;
                    var col = column.OnCopyingCellClipboardContent(circuit)?.ToString() ?? string.Empty;
                    clipboardData[circuitIndex, columnIndex] = col;

                    // Runs for every circuit under every column, so the typed lists grow column by
                    // column and only for columns that match a case.
                    AddLocalClipboard(circuit, propertyName);
                }
            }

            return clipboardData;
        }

        private static void ResetLocalClipboards()
        {
            _deviceClipboard = new List<IDevice>();
            _lockCableLengthClipboard = new List<bool>();
            _lockCalculateCircuitClipboard = new List<bool>();
            _phaseClipboard = new List<Phase>();
        }

        private static void AddLocalClipboard(IElectricalCircuit electricalCircuit, string propertyName)
        {
            AddElectricalCircuitClipboard(electricalCircuit, propertyName);

            // A non-power circuit contributes only its cable and cable-length lock.
            if (electricalCircuit.IsPower == false)
                return;

            AddPowerElectricalClipboard(electricalCircuit, propertyName);
        }

        private static void AddElectricalCircuitClipboard(IElectricalCircuit electricalCircuit, string propertyName)
        {
            switch (propertyName)
            {
                case nameof(IElectricalDeviceContainer.Cable):
                    _deviceClipboard.Add(electricalCircuit.Devices.Cable);
                    break;

                case nameof(IElectricalCircuit.LockCableLength):
                    _lockCableLengthClipboard.Add(electricalCircuit.LockCableLength);
                    break;
            }
        }

        private static void AddPowerElectricalClipboard(IElectricalCircuit electricalCircuit, string propertyName)
        {
            switch (propertyName)
            {
                case nameof(IElectricalDeviceContainer.CircuitBreaker):
                    _deviceClipboard.Add(electricalCircuit.Devices.CircuitBreaker);
                    break;

                case nameof(IPowerElectricalCircuit.LockCalculateCircuit):
                    _lockCalculateCircuitClipboard.Add(electricalCircuit.PowerElectricalCircuit.LockCalculateCircuit);
                    break;

                case nameof(IPowerElectrical.Phase):
                    _phaseClipboard.Add(electricalCircuit.PowerElectrical.Phase);
                    break;
            }
        }

        /// <summary>
        /// Example: with two circuits, two columns and values A, B, C, D, the result is
        /// "A\tB\t\nC\tD\t\n". Every field, the last one included, is followed by a tab, and a null
        /// entry becomes just the tab.
        /// </summary>
        private static void SetTextClipboard(int circuitsCount, int columnsCount, string[,] clipboardData)
        {
            var clipboard = string.Empty;

            for (var i = 0; i < circuitsCount; i++)
            {
                for (var j = 0; j < columnsCount; j++)
                {
                    clipboard += clipboardData[i, j] + "\t";
                }

                clipboard += "\n";
            }

            _textClipboard = clipboard;
            System.Windows.Clipboard.SetText(clipboard);
        }

        /// <summary>
        /// The grid pastes the text first. The typed lists then overwrite the device, lock and
        /// phase columns with the copied objects, unless the text was copied elsewhere since.
        /// </summary>
        public static void Paste(DataGrid dataGrid)
        {
            if (!CanPaste(dataGrid))
                return;

            GetCircuitsAndColumns(dataGrid.SelectedCells, out var circuits, out var columns);

            if (circuits.Any() == false)
                return;

            // This must be read before PasteFromClipboard runs. Text copied from elsewhere leaves
            // only the plain text paste, and the typed lists are not applied.
            var isOwnCopy = !Clipboard.ContainsText() || Clipboard.GetText() == _textClipboard;

            dataGrid.PasteFromClipboard();
            if (isOwnCopy)
                SetDataFromClipboard(circuits, columns);
        }

        /// <summary>
        /// True when the grid exists and there is either clipboard text or something kept in the
        /// cable, breaker, cable-length lock or phase lists.
        /// </summary>
        private static bool CanPaste(DataGrid dataGrid)
        {
            return dataGrid != null && (Clipboard.ContainsText() ||
                                        _deviceClipboard?.Any() == true ||
                                        _lockCableLengthClipboard?.Any() == true ||
                                        _phaseClipboard?.Any() == true);
        }

        /// <summary>
        /// For each selected column, first applies the values shared by all circuits, then the
        /// power-only values to the power circuits alone.
        /// </summary>
        private static void SetDataFromClipboard(IReadOnlyList<IElectricalCircuit> electricalCircuits, IEnumerable<DataGridColumn> columns)
        {
            foreach (var column in columns)
            {
                var propertyName = column.GetBindingPropertyName(false);
                if (string.IsNullOrEmpty(propertyName))
                    continue;

                SetDataFromClipboardElectricalCircuit(electricalCircuits, propertyName);

                var powerCircuits = electricalCircuits.Where(n => n.IsPower).ToList();
                if (!powerCircuits.Any()) continue;

                SetDataFromClipboardElectricalPowerCircuit(powerCircuits, propertyName);
            }
        }

        private static void SetDataFromClipboardElectricalCircuit(IEnumerable<IElectricalCircuit> circuits, string propertyName)
        {
            switch (propertyName)
            {
                case nameof(IElectricalDeviceContainer.Cable):
                    // Only the cables are taken from the mixed device list, so copied breakers
                    // never land in a cable column.
                    var cableDevices = _deviceClipboard.Where(n => n is ICable).ToList();
                    SetFromClipboard(circuits, cableDevices, propertyName);
                    break;

                case nameof(IElectricalCircuit.LockCableLength):
                    SetFromClipboard(circuits, _lockCableLengthClipboard, propertyName);
                    break;
            }
        }

        private static void SetDataFromClipboardElectricalPowerCircuit(IEnumerable<IElectricalCircuit> powerCircuits, string propertyName)
        {
            switch (propertyName)
            {
                case nameof(IElectricalDeviceContainer.CircuitBreaker):
                    // Only switch disconnectors are taken from the mixed device list for the
                    // breaker column.
                    var circuitBreakerDevices = _deviceClipboard.Where(n => n is ISwitchDisconnector).ToList();
                    SetFromClipboard(powerCircuits, circuitBreakerDevices, propertyName);
                    break;

                case nameof(IPowerElectricalCircuit.LockCalculateCircuit):
                    SetFromClipboard(powerCircuits, _lockCalculateCircuitClipboard, propertyName);
                    break;

                case nameof(IPowerElectrical.Phase):
                    SetFromClipboard(powerCircuits, _phaseClipboard, propertyName);
                    break;
            }
        }

        /// <summary>
        /// Writes the kept values into the circuits, one a circuit in order, starting again from
        /// the first value when there are more circuits than values. An empty list changes
        /// nothing; a phase that does not fit the circuit and its panel is skipped.
        /// </summary>
        private static void SetFromClipboard<T>(IEnumerable<IElectricalCircuit> circuits, IList<T> values, string propertyName)
        {
            if (values == null || !values.Any())
                return;

            var index = 0;
            foreach (var circuit in circuits)
            {
                // The modulo repeats the values. For example, three values over five circuits use
                // indices 0, 1, 2, 0, 1.
                object value = values[index++ % values.Count];

                switch (propertyName)
                {
                    case nameof(IElectricalDeviceContainer.Cable):
                        circuit.Devices.CreateCableInstance((ICable)value);
                        break;
                    case nameof(IElectricalCircuit.LockCableLength):
                        circuit.LockCableLength = (bool)value;
                        break;
                    case nameof(IElectricalDeviceContainer.CircuitBreaker):
                        circuit.Devices.CreateCircuitBreakerInstance((ISwitchDisconnector)value);
                        break;
                    case nameof(IPowerElectricalCircuit.LockCalculateCircuit):
                        circuit.PowerElectricalCircuit.LockCalculateCircuit = (bool)value;
                        break;
                    case nameof(IPowerElectrical.Phase):
                        if (IsValidCircuitPhase(circuit, value))
                            circuit.PowerElectrical.Phase = (Phase)value;
                        break;
                }
            }
        }

        /// <summary>
        /// A phase is accepted only for a circuit that is not three-phase, on a panel that is not
        /// one-phase. It must also be a phase the panel provides and that matches the circuit's
        /// phase count.
        /// </summary>
        private static bool IsValidCircuitPhase(IElectricalCircuit electricalCircuit, object phaseObject)
        {
            Phase newCircuitPhase = default;
            var electricalPanel = electricalCircuit.ElectricalPanel;

            if (phaseObject is Phase)
            {
                newCircuitPhase = (Phase)phaseObject;
                // A non-Phase value is refused in the else branch below.
                if (electricalCircuit.PowerElectrical.IsThreePhases || electricalPanel.PowerElectrical.IsOnePhase) 
                    return false;
            }
            else
                return false;

            var circuitPhasesNumber = electricalCircuit.PowerElectrical.PhasesNumber;
            var panelPhase = electricalPanel.PowerElectrical.Phase;

            // Example: on an L23 panel, a one-phase circuit accepts L2 or L3 but not L1. Only an
            // L123 panel accepts the two-phase values L12, L23 and L13, and then only for
            // two-phase circuits. Any other panel phase falls through to false.
            switch (panelPhase)
            {
                case Phase.L12:
                    if (circuitPhasesNumber == PhasesNumber.One &&
                        (newCircuitPhase == Phase.L1 || newCircuitPhase == Phase.L2))
                        return true;
                    break;
                case Phase.L23:
                    if (circuitPhasesNumber == PhasesNumber.One &&
                        (newCircuitPhase == Phase.L2 || newCircuitPhase == Phase.L3))
                        return true;
                    break;
                case Phase.L13:
                    if (circuitPhasesNumber == PhasesNumber.One &&
                        (newCircuitPhase == Phase.L3 || newCircuitPhase == Phase.L1))
                        return true;
                    break;
                case Phase.L123:
                    if (circuitPhasesNumber == PhasesNumber.One &&
                        (newCircuitPhase == Phase.L1 || newCircuitPhase == Phase.L2 || newCircuitPhase == Phase.L3))
                        return true;
                    if (circuitPhasesNumber == PhasesNumber.Two && (newCircuitPhase == Phase.L12 ||
                                                                    newCircuitPhase == Phase.L23 ||
                                                                    newCircuitPhase == Phase.L13))
                        return true;
                    break;
            }
            return false;
        }

        /// <summary>
        /// ObjectComparer decides which entries count as duplicates. Distinct keeps the first
        /// appearance, so both lists follow selection order.
        /// </summary>
        private static void GetCircuitsAndColumns(IList<DataGridCellInfo> cells, out List<IElectricalCircuit> circuits, out List<DataGridColumn> columns)
        {
            columns = cells.Select(n => n.Column).Distinct(new ObjectComparer()).OfType<DataGridColumn>().ToList();
            circuits = cells.Select(n => n.Item).Distinct(new ObjectComparer()).OfType<IElectricalCircuit>().ToList();
        }
    }
}
