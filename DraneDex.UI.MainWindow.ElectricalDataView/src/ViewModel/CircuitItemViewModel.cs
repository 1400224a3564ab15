/*
 * Wraps one electrical circuit for display. CircuitItemViewModel holds the circuit and, only when
 * the circuit reports IsPower, also its PowerElectrical data and a PowerCircuitViewModel built
 * from the same circuit. For other circuits both of those stay null, so anything bound to them has
 * to tolerate null.
 */
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Resources.View.Base.ViewModels;
using System.Windows;
using System.Windows.Input;
using DraneDex.Controllers;
using DraneDex.Helpers.Common;
using DraneDex.ServicePrograms.Logger;
using DraneDex.RevitManagers.Elements;
using DraneDex.UI.MainWindow.ElectricalDataView.Helpers;
using DraneDex.Model.Interfaces.Electrical.Enums;

namespace DraneDex.UI.MainWindow.ElectricalDataView.ViewModel
{
    public class CircuitItemViewModel : BaseViewModel
    {
        public CircuitItemViewModel(IElectricalCircuit electricalCircuit)
        {
            ElectricalCircuit   = electricalCircuit;
            // Returning here leaves PowerElectrical and PowerCircuitViewModel null for non-power
            // circuits. Both are get-only, so they cannot be filled in after construction.
            if (!ElectricalCircuit.IsPower) return;
            PowerElectrical     = ElectricalCircuit.PowerElectrical;
            PowerCircuitViewModel = new PowerCircuitViewModel(electricalCircuit);
        }

        public IElectricalCircuit ElectricalCircuit { get; }
        public IPowerElectrical PowerElectrical { get; }
        public PowerCircuitViewModel PowerCircuitViewModel { get; }

        /// <summary>
        /// Each read of this property builds a new handler, and running it only writes a debug log
        /// entry.
        /// </summary>
        public ICommand TestCommand => new CommandHandler
                                       {
                                           CanExecuteFunc = () => true,
                                           CommandAction = () => { Logger.Debug("A"); }
                                       };
    }

    public class PowerCircuitViewModel : BaseViewModel
    {
        public PowerCircuitViewModel(IElectricalCircuit electricalCircuit)
        {
            ElectricalCircuit = electricalCircuit;
        }
        public IElectricalCircuit ElectricalCircuit { get; }
    }
}
