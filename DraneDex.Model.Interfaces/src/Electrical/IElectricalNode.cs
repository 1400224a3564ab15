/*
 * Adds downward navigation. The Child* properties give direct children and the AllChild*
 * properties the whole subtree, while Node is an INode that carries the expand and select state.
 */
using System.Collections.Generic;
using DraneDex.Model.Interfaces.Common;

namespace DraneDex.Model.Interfaces.Electrical
{
    public interface IElectricalNode : IElectrical, IElement, IElectricalLeaf
    {
        IEnumerable<IElectricalCircuit> AllChildElectricalCircuits { get; }
        IEnumerable<IElectricalElement> AllChildElectricalElements { get; }
        IEnumerable<IElectricalPanel> AllChildElectricalPanels { get; }
        IEnumerable<IElectricalCircuit> ChildElectricalCircuits { get; }
        IEnumerable<IElectricalPanel> ChildElectricalPanels { get; }
        INode Node { get; }
    }
}
