/*
 * Links a panel with two circuits through Connect and derives each circuit's panel on read. It
 * holds no other state and raises no notifications.
 */
using DraneDex.Model.Interfaces.Electrical;

namespace DraneDex.Model.Elements.Electrical
{
    /// <summary>
    /// Bus section of a switchboard joining the two circuits that feed it and their panels.
    /// </summary>
    public class SectionPanel : ISectionPanel
    {
        public SectionPanel(IElectricalPanel electricalPanel)
        {
            ElectricalPanel = electricalPanel;
        }

        public IElectricalPanel ElectricalPanel { get; }

        /// <summary>
        /// Null until Connect is called.
        /// </summary>
        public IElectricalCircuit ElectricalCircuit1 { get; private set; }

        public IElectricalCircuit ElectricalCircuit2 { get; private set; }

        /// <summary>
        /// Read through the circuit each time, so it follows the circuit's current panel and is
        /// null while the circuit is.
        /// </summary>
        public IElectricalPanel ElectricalPanel1 => ElectricalCircuit1?.ElectricalPanel;

        public IElectricalPanel ElectricalPanel2 => ElectricalCircuit2?.ElectricalPanel;

        public void Connect(IElectricalCircuit electricalCircuit1, IElectricalCircuit electricalCircuit2)
        {
            ElectricalCircuit1 = electricalCircuit1;
            ElectricalCircuit2 = electricalCircuit2;
        }
    }
}
