/*
 * Links a panel to two circuits and two panels. The four side properties have only getters, and
 * Connect, which takes both circuits in one call, is the contract's only way to set them.
 */
namespace DraneDex.Model.Interfaces.Electrical
{
    public interface ISectionPanel
    {
        IElectricalPanel ElectricalPanel { get; }
        IElectricalCircuit ElectricalCircuit1 { get; }
        IElectricalCircuit ElectricalCircuit2 { get; }
        IElectricalPanel ElectricalPanel1 { get; }
        IElectricalPanel ElectricalPanel2 { get; }
        void Connect(IElectricalCircuit electricalCircuit1, IElectricalCircuit electricalCircuit2);
    }
}
