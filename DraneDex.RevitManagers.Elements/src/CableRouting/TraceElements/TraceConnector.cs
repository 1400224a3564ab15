/*
 * Keeps one connection point of a trace network element: its position, the opposite connector it
 * is joined to, and the paths found from it, held per panel and per circuit. Joining is two-way,
 * so either side can be followed. The per-circuit map can register a circuit first with no path
 * and take the path later, and ResetTracePathsToPanels empties both maps.
 */
using System.Collections.Generic;
using System.ComponentModel;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Geometry;

namespace DraneDex.RevitManagers.CableRouting.TraceElements
{
    /// <summary>
    /// A connection point of a trace network element. Its id is the Revit Connector.Id (or a start
    /// connector id handed out by the trace element); it keeps the paths found from it to panels.
    /// </summary>
    public class TraceConnector : ITraceConnector
    {
        private readonly Dictionary<IElectricalPanel, ITracePath> _tracePathsToPanels = new Dictionary<IElectricalPanel, ITracePath>();
        /// <summary>
        /// A key with a null value means the circuit is registered on this connector but has no
        /// path yet.
        /// </summary>
        private readonly Dictionary<IElectricalCircuit, ITracePath> _tracePathsOfCircuits = new Dictionary<IElectricalCircuit, ITracePath>();

        public TraceConnector(int id, ITraceNetworkElement traceNetworkElement, IPoint point)
        {
            Id = id;
            TraceNetworkElement = traceNetworkElement;
            Point = point;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public int Id { get; }

        public string Name { get; set; }

        public IPoint Point { get; set; }

        public ITraceNetworkElement TraceNetworkElement { get; }

        public ITraceElement TraceElement => TraceNetworkElement as ITraceElement;

        public ITraceConnector RefTraceConnector { get; set; }

        public ITracePath GetTracePathToPanel(IElectricalPanel electricalPanel) =>
            _tracePathsToPanels.TryGetValue(electricalPanel, out var tracePath) ? tracePath : null;

        public void AddElectricalCircuit(IElectricalCircuit electricalCircuit)
        {
            // Adding an already registered circuit keeps its existing path instead of throwing.
            if (!_tracePathsOfCircuits.ContainsKey(electricalCircuit)) _tracePathsOfCircuits.Add(electricalCircuit, null);
        }

        /// <summary>
        /// Joins both connectors to each other.
        /// </summary>
        public void AddRefConnector(ITraceConnector refTraceConnector)
        {
            RefTraceConnector = refTraceConnector;
            // For a.AddRefConnector(b): a points to b; b does not yet point to a, so
            // b.AddRefConnector(a) sets b to a, then sees a already points to b and stops. Calling
            // it again from b's side does the same without looping.
            if (refTraceConnector.RefTraceConnector != this) refTraceConnector.AddRefConnector(this);
        }

        /// <summary>
        /// Overwrites the path of a circuit, and registers the circuit if it was absent.
        /// </summary>
        public void AddTracePathToPanel(IElectricalCircuit electricalCircuit, ITracePath tracePathToPanel) =>
            _tracePathsOfCircuits[electricalCircuit] = tracePathToPanel;

        public void AddTracePathToPanel(IElectricalPanel electricalPanel, ITracePath tracePathToPanel) =>
            _tracePathsToPanels[electricalPanel] = tracePathToPanel;

        public double DistanceTo(ITraceConnector traceConnector) => Point.DistanceTo(traceConnector.Point);

        public double DistanceTo(IPoint point) => Point.DistanceTo(point);

        /// <summary>
        /// True when the path found to the panel is the straight line of a missing route.
        /// </summary>
        public bool IsTraceConnectorDirectToPanel(IElectricalPanel electricalPanel) =>
            GetTracePathToPanel(electricalPanel)?.DirectPathToPanel == true;

        /// <summary>
        /// Tests only for the key, so a panel stored with a null path still counts.
        /// </summary>
        public bool IsTraceConnectorToPanel(IElectricalPanel electricalPanel) => _tracePathsToPanels.ContainsKey(electricalPanel);

        public bool IsTraceConnectorOfElectricalCircuit(IElectricalCircuit electricalCircuit) =>
            _tracePathsOfCircuits.ContainsKey(electricalCircuit);

        public void ResetTracePathsToPanels()
        {
            _tracePathsToPanels.Clear();
            _tracePathsOfCircuits.Clear();
        }
    }
}
