/*
 * Describes a single element of the model: the circuit it belongs to, the circuits that supply it,
 * its point, level and room, and its trace data, plus a category and a SytaDorObject flag.
 */
using System.Collections.Generic;
using DraneDex.Model.Interfaces.Common;
using DraneDex.Model.Interfaces.Electrical.Enums;
using DraneDex.Model.Interfaces.Geometry;

namespace DraneDex.Model.Interfaces.Electrical
{
    public interface IElectricalElement : IElectrical, IElement, ITraceNetworkElement, IElectricalLeaf
    {
        IElectricalCircuit ElectricalCircuit { get; set; }
        /// <summary>
        /// A list kept beside the single ElectricalCircuit, so one element can be linked to more
        /// than one supplying circuit.
        /// </summary>
        List<IElectricalCircuit> SupplyElectricalCircuits { get; }
        IPoint Point { get; set; }
        ILevel Level { get; set; }
        IRoom Room { get; set; }
        IList<ITraceElement> TraceElements { get; set; }
        IElement TraceNode { get; set; }
        double CableReserve { get; set; }
        string ServiceType { get; set; }
        bool SytaDorObject { get; set; }
        /// <summary>
        /// InRoom is getter-only, beside the settable Room.
        /// </summary>
        bool InRoom { get; }
        SytaDorBuiltInCategory SytaDorBuiltInCategory { get; }
    }
}
