/*
 * Declares a connector on a trace network. It has a settable point, links to its network element
 * and its trace element, and an optional reference to another connector. Trace paths to panels are
 * added either by circuit or by panel, are read back by panel, and are cleared with
 * ResetTracePathsToPanels.
 */
using DraneDex.Model.Interfaces.Common;
using DraneDex.Model.Interfaces.Geometry;

namespace DraneDex.Model.Interfaces.Electrical
{
    public interface ITraceConnector : IElement
    {
        IPoint Point { get; set; }

        ITraceNetworkElement TraceNetworkElement { get; }
        ITraceElement TraceElement { get; }
        ITraceConnector RefTraceConnector { get; set; }

        ITracePath GetTracePathToPanel(IElectricalPanel electricalPanel);

        void AddElectricalCircuit(IElectricalCircuit electricalCircuit);
        void AddRefConnector(ITraceConnector refTraceConnector);
        void AddTracePathToPanel(IElectricalCircuit electricalCircuit, ITracePath tracePathToPanel);
        void AddTracePathToPanel(IElectricalPanel electricalPanel, ITracePath tracePathToPanel); 
        /// <summary>
        /// Distance can be measured to another connector or to a bare point.
        /// </summary>
        double DistanceTo(ITraceConnector traceConnector);
        double DistanceTo(IPoint point);
        bool IsTraceConnectorDirectToPanel(IElectricalPanel electricalPanel);
        bool IsTraceConnectorToPanel(IElectricalPanel electricalPanel);
        bool IsTraceConnectorOfElectricalCircuit(IElectricalCircuit electricalCircuit);
        void ResetTracePathsToPanels();
    }
}
