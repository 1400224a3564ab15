/*
 * Holds one network's elements in a dictionary keyed by element id, and adding an element also
 * points its TraceNetwork back to this network. The element lists filter the stored values by
 * interface, so they show only the elements of that kind.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DraneDex.Model.Interfaces.Electrical;

namespace DraneDex.RevitManagers.CableRouting
{
    /// <summary>
    /// One connected set of trays, conduits, fittings and the electrical elements linked to them,
    /// held by element id.
    /// </summary>
    public class TraceNetwork : ITraceNetwork
    {
        private readonly Dictionary<int, ITraceNetworkElement> _elements = new Dictionary<int, ITraceNetworkElement>();

        public TraceNetwork(int id)
        {
            Id = id;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public int Id { get; }

        public string Name { get; set; }

        public IEnumerable<IElectricalElement> ElectricalElements => _elements.Values.OfType<IElectricalElement>();

        public IEnumerable<ITraceElement> TraceElements => _elements.Values.OfType<ITraceElement>();

        public ITraceNetworkElement GetElement(int idElement) =>
            _elements.TryGetValue(idElement, out var element) ? element : null;

        /// <summary>
        /// The element now belongs to this network.
        /// </summary>
        public void AddElement(ITraceNetworkElement traceNetworkElement)
        {
            // An id already present is overwritten, not added twice, and the replaced element
            // keeps its own TraceNetwork value.
            _elements[traceNetworkElement.Id] = traceNetworkElement;
            traceNetworkElement.TraceNetwork = this;
        }

        public bool ElementInNetwork(int idElement) => _elements.ContainsKey(idElement);

        /// <summary>
        /// Compares by reference: another object carrying a stored id gives false, unlike the id
        /// overload, which checks the key only.
        /// </summary>
        public bool ElementInNetwork(ITraceNetworkElement traceNetworkElement) =>
            GetElement(traceNetworkElement.Id) == traceNetworkElement;

        public bool ElementsInNetwork(ITraceNetworkElement traceNetworkElement1, ITraceNetworkElement traceNetworkElement2) =>
            ElementInNetwork(traceNetworkElement1) && ElementInNetwork(traceNetworkElement2);
    }
}
