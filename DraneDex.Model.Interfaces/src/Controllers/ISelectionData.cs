/*
 * Contract holding the currently selected panel and circuit, each with its own change event. The
 * public Invoke methods let a caller raise either event directly, apart from setting the property.
 */
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Controllers.Events;

namespace DraneDex.Model.Interfaces.Controllers
{
    public interface ISelectionData
    {
        event SelectedElectricalPanelChanged SelectedElectricalPanelChanged;

        event SelectedElectricalCircuitChanged SelectedElectricalCircuitChanged;

        IElectricalPanel SelectedElectricalPanel { get; set; }

        IElectricalCircuit SelectedElectricalCircuit { get; set; }

        void InvokeSelectedElectricalPanelChanged();
        void InvokeSelectedElectricalCircuitChanged();
    }
}
