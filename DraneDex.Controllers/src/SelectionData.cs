/*
 * Holds the selected electrical panel and circuit and raises a change event whenever either is
 * assigned.
 */
using DraneDex.Model.Interfaces.Controllers;
using DraneDex.Model.Interfaces.Controllers.Events;
using DraneDex.Model.Interfaces.Electrical;

namespace DraneDex.Controllers
{
    public class SelectionData : ISelectionData
    {
        private IElectricalPanel _selectedElectricalPanel;
        private IElectricalCircuit _selectedElectricalCircuit;

        public event SelectedElectricalPanelChanged SelectedElectricalPanelChanged;
        public event SelectedElectricalCircuitChanged SelectedElectricalCircuitChanged;

        public IElectricalPanel SelectedElectricalPanel
        {
            get => _selectedElectricalPanel;
            set
            {
                // The event fires on every assignment, including the same value or null, after the
                // field is updated so handlers see the new value.
                _selectedElectricalPanel = value;
                InvokeSelectedElectricalPanelChanged();
            }
        }

        public IElectricalCircuit SelectedElectricalCircuit
        {
            get => _selectedElectricalCircuit;
            set
            {
                _selectedElectricalCircuit = value;
                InvokeSelectedElectricalCircuitChanged();
            }
        }


        /// <summary>
        /// Public, so a notification can also be raised without assigning, and it carries the
        /// current selection.
        /// </summary>
        public void InvokeSelectedElectricalPanelChanged()
        {
            // With no subscribers the null-conditional call does nothing.
            SelectedElectricalPanelChanged?.Invoke(this,new SelectedElectricalPanelChangedArgs(SelectedElectricalPanel));
        }

        public void InvokeSelectedElectricalCircuitChanged()
        {
            SelectedElectricalCircuitChanged?.Invoke(this, new SelectedElectricalCircuitChangedArgs(SelectedElectricalCircuit));
        }
    }
}
