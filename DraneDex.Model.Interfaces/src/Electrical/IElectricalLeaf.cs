/*
 * Gives any tree item a way to walk upward, returning all circuits and all panels above it as
 * sequences.
 */
using System.Collections.Generic;

namespace DraneDex.Model.Interfaces.Electrical
{
    public interface IElectricalLeaf
    {
        IEnumerable<IElectricalCircuit> AllParentElectricalCircuits { get; }
        IEnumerable<IElectricalPanel> AllParentElectricalPanels { get; }
    }
}
