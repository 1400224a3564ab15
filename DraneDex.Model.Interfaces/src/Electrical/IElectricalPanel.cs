/*
 * A panel is both an element, which sits under ParentElectricalCircuit, and a node, which owns
 * circuits and child panels. It also holds cabinets and their settings, optional section-panel and
 * smart-panel roles, a power side, and a main trace network.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using DraneDex.Model.Interfaces.Common;
using DraneDex.Model.Interfaces.Electrical.Enums;

namespace DraneDex.Model.Interfaces.Electrical
{
    public interface IElectricalPanel : IElectricalElement, IElectricalNode, ITraceNetworkElement
    {
        /// <summary>
        /// An ObservableCollection, so bound views see circuits added or removed;
        /// AddElectricalCircuit and AddElectricalCircuits are the contract's add calls.
        /// </summary>
        ObservableCollection<IElectricalCircuit> ElectricalCircuits { get; }
        IPowerElectricalPanel PowerElectricalPanel { get; }
        IElectricalCircuit ParentElectricalCircuit { get; }
        ISectionPanel SectionPanel { get; }
        ISmartPanel SmartPanel { get; set; }
        /// <summary>
        /// A plain List with no setter; it raises no change notice.
        /// </summary>
        List<ICabinet> Cabinets { get; }
        ICabinetSettings CabinetSettings { get; }
        ITraceNetwork MainTraceNetwork { get; set; }
        void AddChildNode(IElectricalPanel electricalPanel);
        void AddElectricalCircuit(IElectricalCircuit electricalCircuit);
        void AddElectricalCircuits(List<IElectricalCircuit> electricalCircuits);
        /// <summary>
        /// Gives a yes/no answer for a target panel; what is checked is up to the implementation.
        /// </summary>
        bool CheckConnectToPanel(IElectricalPanel targetElectricalPanel);
    }
}
