/*
 * A circuit is a node that groups electrical elements and is attached to a panel through Connect.
 * It carries naming and cable data, the rooms it serves, and its power side in
 * IPowerElectricalCircuit.
 */
using System.Collections.Generic;
using DraneDex.Model.Interfaces.Common;
using DraneDex.Model.Interfaces.Electrical.Enums;

namespace DraneDex.Model.Interfaces.Electrical
{
    public interface IElectricalCircuit : IElectricalNode, IElectrical, IElement, IElectricalLeaf
    {
        IPowerElectricalCircuit PowerElectricalCircuit { get; }
        /// <summary>
        /// A plain List, so adding items directly raises no change notice; AddElectricalElement and
        /// AddElectricalElements are the contract's add operations.
        /// </summary>
        List<IElectricalElement> ElectricalElements { get; }
        CircuitType CircuitType { get; set; }
        Topology Topology { get; set; }
        IList<IRoom> Rooms { get; }
        string CircuitNumber { get; set; }
        string CircuitDesignation { get; set; }
        string LoadName { get; set; }
        string CableDesignation { get; set; }
        /// <summary>
        /// Total length, the lengths in and outside a cable tray, and a maximum are four separate
        /// settable values; nothing in this contract ties them together.
        /// </summary>
        double CableLength { get; set; }
        double CableLengthInCableTray { get; set; }
        double CableLengthOutsideCableTray { get; set; }
        double CableLengthMax { get; set; }
        string CableMounting { get; set; }
        /// <summary>
        /// This contract gives IsConnected only a getter; its way to connect is Connect with a
        /// target panel.
        /// </summary>
        bool IsConnected { get; }
        bool LockCableLength { get; set; }
        string RoomsAsString { get; }
        void AddElectricalElement(IElectricalElement electricalElement);
        void AddElectricalElements(IEnumerable<IElectricalElement> electricalElements);
        void Connect(IElectricalPanel electricalPanel);
    }
}
