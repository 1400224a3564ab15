namespace DraneDex.Model.Interfaces.Controllers.Events
{
    using DraneDex.Model.Interfaces.Electrical;

    /// <summary>
    /// Occurs when the current selected electrical panel changed.
    /// </summary>
    public class SelectedElectricalPanelChangedArgs
    {
        /// <summary>
        /// Carries the panel that became current; the value is fixed at construction and may be
        /// null if the caller passes null.
        /// </summary>
        public SelectedElectricalPanelChangedArgs(IElectricalPanel electricalPanel) => this.ElectricalPanel = electricalPanel;

        public IElectricalPanel ElectricalPanel { get; }
    }
}
