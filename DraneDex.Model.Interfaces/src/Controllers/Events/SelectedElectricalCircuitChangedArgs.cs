namespace DraneDex.Model.Interfaces.Controllers.Events
{
    using DraneDex.Model.Interfaces.Electrical;

    /// <summary>
    /// Occurs when the current selected electrical circuit changed.
    /// </summary>
    public class SelectedElectricalCircuitChangedArgs
    {
        public SelectedElectricalCircuitChangedArgs(IElectricalCircuit electricalCircuit) => this.ElectricalCircuit = electricalCircuit;

        public IElectricalCircuit ElectricalCircuit { get; }
    }
}
