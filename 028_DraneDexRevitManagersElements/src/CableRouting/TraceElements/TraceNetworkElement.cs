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
        /// The connector whose path to the panel is the shortest, or null when none leads there.
        /// </summary>
        public ITraceConnector GetTraceConnectorToPanel(IElectricalPanel electricalPanel) =>
            _traceConnectors.Where(n => n.IsTraceConnectorToPanel(electricalPanel))
                .OrderBy(n => n.GetTracePathToPanel(electricalPanel).Distance)
                .FirstOrDefault();

        public void ResetTraceConnectors() => _traceConnectors.ForEach(n => n.ResetTracePathsToPanels());

        protected void OnPropertyChanged(string propertyName) =>
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
