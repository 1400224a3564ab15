/*
 * Builds the three-level warnings tree lazily. A caller maps a warning's owner to its panel, then
 * finds or adds the panel node, its circuit node and its element node in turn. Each Get method
 * searches the given list by reference and appends a new node only when none matches. Repeated
 * calls for the same object therefore return the same node, and its warnings collect in one place.
 */
using System.Collections.Generic;
using System.Linq;
using DraneDex.Model.Interfaces.Common;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Views.Warnings.Model;

namespace DraneDex.Views.Warnings.Helpers
{
    /// <summary>
    /// Finds the node of the warnings tree for a panel, circuit or element, adding it when it is not there yet.
    /// </summary>
    public static class WarningHelper
    {
        /// <summary>
        /// The panel a warning's owner is filed under: a panel itself, a circuit's panel, an element's circuit's panel.
        /// </summary>
        public static IElectricalPanel GetElectricalPanels(IElement owner)
        {
            // The panel case comes first, so a panel returns itself; any other owner type, or
            // null, gives null.
            switch (owner)
            {
                case IElectricalPanel electricalPanel:
                    return electricalPanel;
                case IElectrical electrical:
                    return electrical.ElectricalPanel;
                default:
                    return null;
            }
        }

        public static PanelWarning GetPanelWarning(List<PanelWarning> panelWarnings, IElectricalPanel electricalPanel)
        {
            // The == operator on interface types compares references, so two distinct objects for
            // the same panel make two nodes. A null panel is matched and added like any other
            // value.
            var panelWarning = panelWarnings.FirstOrDefault(n => n.ElectricalPanel == electricalPanel);
            if (panelWarning != null) return panelWarning;

            panelWarning = new PanelWarning(electricalPanel);
            panelWarnings.Add(panelWarning);
            return panelWarning;
        }

        public static CircuitWarning GetCircuitWarning(PanelWarning panelWarning, IElectricalCircuit electricalCircuit)
        {
            var circuitWarning = panelWarning.CircuitWarnings.FirstOrDefault(n => n.ElectricalCircuit == electricalCircuit);
            if (circuitWarning != null) return circuitWarning;

            circuitWarning = new CircuitWarning(electricalCircuit);
            panelWarning.CircuitWarnings.Add(circuitWarning);
            return circuitWarning;
        }

        public static ElementWarning GetElementWarning(IElectricalElement electricalElement, CircuitWarning circuitWarning)
        {
            var elementWarning = circuitWarning.ElementWarnings.FirstOrDefault(n => n.ElectricalElement == electricalElement);
            if (elementWarning != null) return elementWarning;

            elementWarning = new ElementWarning(electricalElement);
            circuitWarning.ElementWarnings.Add(elementWarning);
            return elementWarning;
        }
    }
}
