using System.Collections.Generic;
using System.Linq;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Electrical.Enums;
using DraneDex.RevitManagers.CableRouting.TraceElements;
using DraneDex.RevitManagers.Failures;

namespace DraneDex.RevitManagers.CableRouting
{
    /// <summary>
    /// Links electrical elements to the trace networks read from the document and finds their
    /// routes to the panel: the shortest way over tray and conduit connectors, each element
    /// joining the nearest tray or conduit of its service type at the point nearest to it.
    /// </summary>
    public class TraceNetworkController
    {
        /// <summary>
        /// The trace networks of the current document, set by the data conversion.
        /// </summary>
        public static List<ITraceNetwork> TraceNetworks { get; set; } = new List<ITraceNetwork>();

        /// <summary>
        /// Links the panel and every element of its circuits; an element linked before keeps its
        /// link.
        /// </summary>
        public void SetLinksElements(IElectricalPanel electricalPanel)
        {
            SetLinks(electricalPanel);
            electricalPanel.MainTraceNetwork = electricalPanel.TraceNetwork;
            foreach (var electricalElement in electricalPanel.ElectricalCircuits.SelectMany(n => n.ElectricalElements).Distinct())
                SetLinks(electricalElement);
        }

        /// <summary>
        /// The route from the element to the panel, kept on each connector it passes. Without a
        /// route over the network (no link, other network, no tray of the service type between)
        /// it is the straight line between them, and the element is reported (TracePathNotFound).
        /// </summary>
        public ITracePath GetTracePath(IElectricalElement electricalElement, IElectricalPanel electricalPanel)
        {
            var start = electricalElement.TraceConnectors.FirstOrDefault(n => n.RefTraceConnector != null)
                        ?? electricalElement.TraceConnectors.FirstOrDefault();
            var tracePath = start == null ? null : FindTracePath(start, electricalPanel, electricalElement.ServiceType);
            if (tracePath == null)
            {
                FailureManager.AddFailure(BuiltInFailure.TracePathNotFound, electricalElement.Id);
                tracePath = new TracePath(TracePathType.ByElement);
                start ??= new TraceConnector(electricalElement.Id, electricalElement, electricalElement.Point);
                tracePath.AddTrackConnector(start, 0, 0);
                double distance = electricalElement.Point.DistanceTo(electricalPanel.Point);
                tracePath.AddDistance(distance, electricalPanel);
                tracePath.AddTrackConnector(new TraceConnector(electricalPanel.Id, electricalPanel, electricalPanel.Point), distance, 0);
            }

            start.AddTracePathToPanel(electricalPanel, tracePath);
            return tracePath;
        }

        private static void SetLinks(IElectricalElement electricalElement)
        {
            if (electricalElement.TraceConnectors.Any()) return;

            var traceElement = GetNearestTraceElement(electricalElement);
            if (traceElement == null) return;

            var startConnector = traceElement.CreateStartConnector(electricalElement);
            var traceConnector = new TraceConnector(electricalElement.Id, electricalElement, electricalElement.Point);
            electricalElement.AddTraceConnector(traceConnector);
            traceConnector.AddRefConnector(startConnector);
            electricalElement.TraceElements.Add(traceElement);
            traceElement.TraceNetwork.AddElement(electricalElement);
            electricalElement.TraceNode = traceElement;
        }

        private static TraceCableTrayConduit GetNearestTraceElement(IElectricalElement electricalElement) =>
            TraceNetworks.SelectMany(n => n.TraceElements)
                .OfType<TraceCableTrayConduit>()
                .Where(n => IsOfServiceType(n, electricalElement.ServiceType))
                .OrderBy(n => n.GetNearestPoint(electricalElement).DistanceTo(electricalElement.Point))
                .FirstOrDefault();

        /// <summary>
        /// An element without a service type may use every tray and conduit.
        /// </summary>
        private static bool IsOfServiceType(ITraceNetworkElement traceElement, string serviceType) =>
            string.IsNullOrEmpty(serviceType) ||
            !(traceElement is TraceCableTrayConduit traceCableTrayConduit) ||
            traceCableTrayConduit.ServiceType == serviceType;

        /// <summary>
        /// Dijkstra over the connectors: a connector leads to the one joined to it and, inside a
        /// tray, conduit or fitting, on to the element's other connectors.
        /// </summary>
        private static ITracePath FindTracePath(ITraceConnector start, IElectricalPanel electricalPanel, string serviceType)
        {
            var distances = new Dictionary<ITraceConnector, double[]> { [start] = new[] { 0d, 0d } };
            var previous = new Dictionary<ITraceConnector, ITraceConnector>();
            var open = new List<ITraceConnector> { start };
            var done = new HashSet<ITraceConnector>();
            while (open.Any())
            {
                var current = open.OrderBy(n => distances[n][0]).First();
                open.Remove(current);
                done.Add(current);
                if (current.TraceNetworkElement == electricalPanel)
                    return CreateTracePath(current, previous, distances, electricalPanel);

                foreach ((ITraceConnector next, bool inTraceElement) in GetNextConnectors(current, serviceType))
                {
                    if (done.Contains(next)) continue;
                    double distance = distances[current][0] + current.DistanceTo(next);
                    if (distances.TryGetValue(next, out var known) && known[0] <= distance) continue;

                    distances[next] = new[] { distance, distances[current][1] + (inTraceElement ? current.DistanceTo(next) : 0) };
                    previous[next] = current;
                    if (!open.Contains(next)) open.Add(next);
                }
            }

            return null;
        }

        private static IEnumerable<(ITraceConnector, bool)> GetNextConnectors(ITraceConnector traceConnector, string serviceType)
        {
            if (traceConnector.RefTraceConnector != null) yield return (traceConnector.RefTraceConnector, false);
            if (traceConnector.TraceElement == null || !IsOfServiceType(traceConnector.TraceElement, serviceType)) yield break;
            foreach (var next in GetNeighbours(traceConnector))
                yield return (next, true);
        }

        /// <summary>
        /// Along a tray or conduit a connector leads to the ones next to it on the axis, so routes
        /// joining it at different points share the runs between; a fitting joins all of its own.
        /// </summary>
        private static IEnumerable<ITraceConnector> GetNeighbours(ITraceConnector traceConnector)
        {
            if (!(traceConnector.TraceElement is TraceCableTrayConduit traceCableTrayConduit))
                return traceConnector.TraceElement.TraceConnectors.Where(n => n != traceConnector);

            var onAxis = traceCableTrayConduit.TraceConnectors.OrderBy(n => n.DistanceTo(traceCableTrayConduit.EndPoints[0])).ToList();
            int index = onAxis.IndexOf(traceConnector);
            return onAxis.Where((n, i) => i == index - 1 || i == index + 1);
        }

        private static ITracePath CreateTracePath(ITraceConnector end, Dictionary<ITraceConnector, ITraceConnector> previous,
            Dictionary<ITraceConnector, double[]> distances, IElectricalPanel electricalPanel)
        {
            var traceConnectors = new List<ITraceConnector> { end };
            while (previous.TryGetValue(traceConnectors[0], out var traceConnector)) traceConnectors.Insert(0, traceConnector);

            var tracePath = new TracePath();
            traceConnectors.ForEach(n => tracePath.AddTrackConnector(n, distances[n][0], distances[n][1]));
            tracePath.Distance = distances[end][0];
            tracePath.DistanceInCableTray = distances[end][1];
            traceConnectors.ForEach(n => n.AddTracePathToPanel(electricalPanel, tracePath));
            return tracePath;
        }
    }
}
