/*
 * Contract for choosing equipment for circuits at three scopes: one circuit, every circuit of one
 * panel, or the circuits of all panels.
 */
using DraneDex.Model.Interfaces.Controllers;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.ServicePrograms.Logger;

namespace DraneDex.Model.Interfaces.Controllers
{
    public interface IElectricalEquipmentSelector
    {
        void SelectCircuitEquipment(IElectricalPanel electricalPanel);
        void SelectCircuitEquipment(IElectricalCircuit electricalCircuit);
        void SelectCircuitEquipmentAllPanels();
    }
}
