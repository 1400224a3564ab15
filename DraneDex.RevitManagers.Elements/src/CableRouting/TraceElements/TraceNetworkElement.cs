using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DraneDex.Model.Interfaces.Electrical;

namespace DraneDex.RevitManagers.CableRouting.TraceElements
{
    /// <summary>
    /// A Revit element of a trace network, known by its element id, with its connectors.
    /// </summary>
    public abstract class TraceNetworkElement : ITraceNetworkElement
    {
        private readonly List<ITraceConnector> _traceConnectors = new List<ITraceConnector>();

        protected TraceNetworkElement(int id)
        {
            Id = id;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public int Id { get; }

        public string Name { get; set; }

        public ITraceNetwork TraceNetwork { get; set; }

        public IEnumerable<ITraceConnector> TraceConnectors => _traceConnectors;

        public void AddTraceConnector(ITraceConnector traceConnector) => _traceConnectors.Add(traceConnector);

        public bool ContainsConnector(int id) => _traceConnectors.Any(n => n.Id == id);

        /// <summary>
        /// The farthest other connector of this element, where a route entering at the given one
        /// leaves it; null when the element has no other connector.
        /// </summary>
        public ITraceConnector GetNextConnector(ITraceConnector traceConnector) =>
            _traceConnectors.Where(n => n != traceConnector).OrderByDescending(n => n.DistanceTo(traceConnector)).FirstOrDefault();

        /// <summary>
        /// Of the connectors on a route to the panel, the one with the least way left to it;
        /// null when no route to the panel passes this element.
        /// </summary>
        public ITraceConnector GetTraceConnectorToPanel(IElectricalPanel electricalPanel) =>
            _traceConnectors.Where(n => n.IsTraceConnectorToPanel(electricalPanel))
                .OrderBy(n => GetDistanceToPanel(n, n.GetTracePathToPanel(electricalPanel)))
                .FirstOrDefault();

        public void ResetTraceConnectors() => _traceConnectors.ForEach(n => n.ResetTracePathsToPanels());

        private static double GetDistanceToPanel(ITraceConnector traceConnector, ITracePath tracePath) =>
            tracePath.Distance - tracePath.TraceConnectorsTrack[traceConnector][0];

        protected void OnPropertyChanged(string propertyName) =>
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
