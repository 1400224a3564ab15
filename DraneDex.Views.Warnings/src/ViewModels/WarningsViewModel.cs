/*
 * Builds a panel, circuit and element tree of warnings from the controller's warning list, once,
 * when the view model is created, and exposes it for binding. Each warning's owner decides its
 * level: panel warnings go straight onto the panel node, circuit warnings onto a circuit node
 * below it, and element warnings onto an element node below the element's circuit. Only after
 * every warning is filed are circuits and then panels sorted, and the result is published in one
 * property set.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using DraneDex.Helpers.Common.Annotations;
using DraneDex.Helpers.Common.Comparer;
using DraneDex.Model.Interfaces.Common;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Views.Warnings.Helpers;
using DraneDex.Views.Warnings.Model;

namespace DraneDex.Views.Warnings.ViewModels
{
    /// <inheritdoc  cref="Controllers.WarningsController.Show"/>
    public class WarningsViewModel : INotifyPropertyChanged
    {
        private ObservableCollection<PanelWarning> _panelWarnings;

        /// <inheritdoc />
        public WarningsViewModel() => SetPanelWarnings();
        
        private void SetPanelWarnings()
        {
            var panelWarnings = new List<PanelWarning>();

            foreach (var warning in Controllers.SytaDorController.WarningsController.Warnings)
            {
                var warningOwner = warning.Owner;
                var panel = WarningHelper.GetElectricalPanels(warningOwner);
                // The local list is filled only through this call, and the call comes before the
                // switch, so even an owner matching no case still gets a panel node.
                var panelWarning = WarningHelper.GetPanelWarning(panelWarnings, panel);

                // The first matching case wins, so an owner that implements more than one of these
                // interfaces is filed at the first level listed here.
                switch (warningOwner)
                {
                    case IElectricalPanel _:
                        AddPanelWarning(panelWarning, warning);
                        break;

                    case IElectricalCircuit circuit:
                        AddCircuitWarning(panelWarning, circuit, warning);
                        break;

                    case IElectricalElement electricalElement:
                        AddElementWarning(panelWarning, electricalElement, warning);
                        break;
                }
            }
            
            // Sorting waits until all warnings are filed, so no later addition can break the
            // order. OrderBy is stable, so circuits with equal numbers keep their insertion order,
            // and element nodes are never reordered here.
            panelWarnings.ForEach(OrderCircuitWarnings);
            PanelWarnings =
                new ObservableCollection<PanelWarning>(
                    panelWarnings.OrderBy(n => n.ElectricalPanel.Name, new StringWithNumbersComparer(true)));
        }
        

        private static void OrderCircuitWarnings(PanelWarning panelWarning)
        {
            // ReSharper disable once ConvertToLocalFunction
            panelWarning.CircuitWarnings =
                panelWarning.CircuitWarnings.OrderBy(w => w.ElectricalCircuit.CircuitNumber).ToList();
        }

        private static void AddPanelWarning(PanelWarning panelWarning, IWarning warning)
        {
            panelWarning.Warnings.Add(warning);
        }

        private static void AddCircuitWarning(PanelWarning panelWarning, IElectricalCircuit electricalCircuit,
            IWarning warning)
        {
            var circuitWarning = WarningHelper.GetCircuitWarning(panelWarning, electricalCircuit);
            circuitWarning.Warnings.Add(warning);
        }

        private static void AddElementWarning(PanelWarning panelWarning, IElectricalElement electricalElement,
            IWarning warning)
        {
            // The element's own circuit, not the warning owner, picks the circuit node, which sits
            // under the panel resolved for the warning owner.
            var circuit = electricalElement.ElectricalCircuit;
            var circuitWarning = WarningHelper.GetCircuitWarning(panelWarning, circuit);
            var elementWarning =
                WarningHelper.GetElementWarning(electricalElement, circuitWarning);
            elementWarning.Warnings.Add(warning);
        }

        #region PublicProperties

        /// <summary>
        /// List of panels with errors
        /// </summary>
        public ObservableCollection<PanelWarning> PanelWarnings
        {
            get => _panelWarnings;
            // The collection is replaced as a whole rather than edited in place, so bindings get a
            // single change notification.
            set
            {
                _panelWarnings = value;
                OnPropertyChanged(nameof(PanelWarnings));
            }
        }

        #endregion

        #region NotifyPropertyChanged

        /// <inheritdoc />
        public event PropertyChangedEventHandler PropertyChanged;

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName =
            null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
