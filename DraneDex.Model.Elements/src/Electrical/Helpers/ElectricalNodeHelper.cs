/*
 * Walks up the electrical tree, where a circuit links to its ElectricalPanel and that panel to the
 * circuit feeding it, to collect the circuits or panels above a node. The unlimited overloads take
 * one step and leave the rest of the chain to the AllParentElectricalCircuits and
 * AllParentElectricalPanels properties. The limited overload walks the chain itself and stops at a
 * given power element.
 */
using System.Collections.Generic;
using System.Linq;

using DraneDex.Model.Interfaces.Electrical;

namespace DraneDex.Model.Elements.Electrical.Helpers
{
    public class ElectricalNodeHelper
    {
        /// <summary>
        /// The element's own circuit comes first, then its ancestors; an element with no circuit
        /// gives an empty list.
        /// </summary>
        public static IEnumerable<IElectricalCircuit> GetAllParentElectricalCircuits(IElectricalElement electricalElement)
        {
            return (electricalElement.ElectricalCircuit == null)
                ? new List<IElectricalCircuit>()
                : new List<IElectricalCircuit> { electricalElement.ElectricalCircuit }.Concat(electricalElement.ElectricalCircuit.AllParentElectricalCircuits);
        }

        /// <summary>
        /// The circuit that matches the limit, by its own Id or its panel's Id, is included before
        /// returning; with no match the whole chain to the top is returned. Example: element in C1
        /// on panel P1, P1 fed by C2. A limit with P1's Id gives [C1], and a limit with C2's Id
        /// gives [C1, C2].
        /// </summary>
        public static IEnumerable<IElectricalCircuit> GetAllParentElectricalCircuits(IElectricalElement electricalElement, IPowerElectrical limitPowerElectrical)
        {
            if (electricalElement.ElectricalCircuit == null)
                return new List<IElectricalCircuit>();

            var result = new List<IElectricalCircuit>();

            // The loop ends when a circuit has no panel or the panel has no feeding circuit.
            for (var circuit = electricalElement.ElectricalCircuit; circuit != null; circuit = circuit.ElectricalPanel?.ElectricalCircuit)
            {
                result.Add(circuit);

                if (circuit.Id == limitPowerElectrical.Id || (circuit.ElectricalPanel != null && circuit.ElectricalPanel.Id == limitPowerElectrical.Id))
                    return result;
            }

            return result;
        }

        /// <summary>
        /// The circuit itself is left out; the result starts at its panel's parents and is empty
        /// when the circuit has no panel.
        /// </summary>
        public static IEnumerable<IElectricalCircuit> GetAllParentElectricalCircuits(IElectricalCircuit electricalCircuit)
        {
            return electricalCircuit.ElectricalPanel?.AllParentElectricalCircuits ?? new List<IElectricalCircuit>();
        }

        /// <summary>
        /// The panel itself is listed first; null gives an empty list.
        /// </summary>
        public static IEnumerable<IElectricalPanel> GetAllParentElectricalPanels(IElectricalPanel electricalPanel)
        {
            return (electricalPanel == null)
                ? new List<IElectricalPanel>()
                : new List<IElectricalPanel> { electricalPanel }.Concat(electricalPanel.AllParentElectricalPanels);
        }
    }
}
