/*
 * Builds the trace networks of the current document and stores them in
 * TraceNetworkController.TraceNetworks. Trays and conduits chosen by the cable routing predicate
 * become trace elements first, then any family instance joined straight to them, all keyed by
 * integer element id. Their connectors are then joined along Revit's connector references, and a
 * breadth-first walk over those joins splits the elements into numbered networks.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;
using DraneDex.Helpers.Revit.Predicates.Electrical;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.RevitData;
using DraneDex.RevitManagers.CableRouting;

namespace DraneDex.RevitManager.DataConverters
{
    /// <summary>
    /// Reads the document's cable trays, conduits and fittings into trace networks: each one
    /// becomes a trace element with its connectors, joined where Revit joins them, and each
    /// connected set of them is one network.
    /// </summary>
    public class TraceNetworkConverter
    {
        public static void CreateTraceNetworks()
        {
            using var collector = new FilteredElementCollector(DocumentController.Document);
            List<Element> elements = collector.WhereElementIsNotElementType()
                .Where(CableRoutingPredicates.IsCableTrayConduit)
                .ToList();

            // AddTraceElement skips an id already present, so each element gets only one trace
            // element.
            var traceElements = new Dictionary<int, ITraceNetworkElement>();
            elements.ForEach(n => AddTraceElement(traceElements, n));

            // A panel or device joined straight to a tray or conduit belongs to the network as
            // its model element (or, outside the model, as a trace electrical element).
            elements.SelectMany(GetConnectors)
                .SelectMany(n => n.AllRefs.OfType<Connector>())
                .Select(n => n.Owner)
                .OfType<FamilyInstance>()
                .Where(n => !traceElements.ContainsKey(n.Id.IntegerValue))
                .ToList()
                .ForEach(n => AddTraceElement(traceElements, n));

            // Revit lists a joint on both connectors; joining is the same from either side.
            foreach (Element element in elements)
            foreach (Connector connector in GetConnectors(element))
            foreach (Connector refConnector in connector.AllRefs)
            {
                // A joint whose owner was never added, such as an element that is neither a chosen
                // tray or conduit nor a family instance, is dropped.
                if (!traceElements.TryGetValue(refConnector.Owner.Id.IntegerValue, out var refTraceElement)) continue;
                // The element itself is always present because every collected element was added
                // above; First throws when the trace element has no connector with that id.
                GetTraceConnector(traceElements[element.Id.IntegerValue], connector.Id)
                    .AddRefConnector(GetTraceConnector(refTraceElement, refConnector.Id));
            }

            // Assigning here replaces whatever networks were stored before.
            TraceNetworkController.TraceNetworks = CreateNetworks(traceElements.Values);
        }

        private static void AddTraceElement(IDictionary<int, ITraceNetworkElement> traceElements, Element element)
        {
            if (traceElements.ContainsKey(element.Id.IntegerValue)) return;

            ITraceNetworkElement traceElement = TraceElementConverter.Create(element);
            foreach (Connector connector in GetConnectors(element))
                traceElement.AddTraceConnector(TraceConnectorConverter.Create(connector, traceElement));
            traceElements[element.Id.IntegerValue] = traceElement;
        }

        private static List<ITraceNetwork> CreateNetworks(IEnumerable<ITraceNetworkElement> traceElements)
        {
            var traceNetworks = new List<ITraceNetwork>();
            // The filter is checked as the loop reaches each element, so an element taken into an
            // earlier network is passed over once its TraceNetwork is set.
            foreach (ITraceNetworkElement traceElement in traceElements.Where(n => n.TraceNetwork == null))
            {
                // Numbers run from 1 in the order seeds are met: with A joined to B, C alone and A
                // first, A and B form network 1 and C forms network 2.
                var traceNetwork = new TraceNetwork(traceNetworks.Count + 1);
                traceNetworks.Add(traceNetwork);
                traceNetwork.AddElement(traceElement);

                var queue = new Queue<ITraceNetworkElement>(new[] { traceElement });
                while (queue.Any())
                {
                    // Unjoined connectors have no reference and are skipped, as are neighbours
                    // already in a network, so the walk ends.
                    foreach (ITraceNetworkElement next in queue.Dequeue().TraceConnectors
                                 .Select(n => n.RefTraceConnector?.TraceNetworkElement)
                                 .Where(n => n != null && n.TraceNetwork == null))
                    {
                        traceNetwork.AddElement(next);
                        queue.Enqueue(next);
                    }
                }
            }

            return traceNetworks;
        }

        /// <summary>
        /// Takes tray or conduit connectors, else a family instance's MEP connectors, else none, so
        /// an element without connectors gives an empty sequence rather than null.
        /// </summary>
        private static IEnumerable<Connector> GetConnectors(Element element) =>
            ((element as CableTrayConduitBase)?.ConnectorManager ?? (element as FamilyInstance)?.MEPModel?.ConnectorManager)
            ?.Connectors.OfType<Connector>() ?? Enumerable.Empty<Connector>();

        private static ITraceConnector GetTraceConnector(ITraceNetworkElement traceElement, int id) =>
            traceElement.TraceConnectors.First(n => n.Id == id);
    }
}
