/*
 * Handler signature for the panel selection event declared on ISelectionData.
 */
using DraneDex.Model.Interfaces.Electrical;

namespace DraneDex.Model.Interfaces.Controllers.Events
{
    public delegate void SelectedElectricalPanelChanged(object sender, SelectedElectricalPanelChangedArgs args);
}
