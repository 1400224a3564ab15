/*
 * Handler signature for the circuit selection event declared on ISelectionData.
 */
using DraneDex.Model.Interfaces.Electrical;

namespace DraneDex.Model.Interfaces.Controllers.Events
{
    public delegate void SelectedElectricalCircuitChanged(object sender, SelectedElectricalCircuitChangedArgs args);
}
