using System.Collections.Generic;
using System.Linq;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Electrical.Enums;

namespace DraneDex.RevitManagers.CableRouting
{
    /// <summary>
    /// A route from an electrical element to its panel: its connectors in order, and for each the
    /// length run so far in all and inside trays and conduits (Revit feet).
    /// </summary>
    public class TracePath : ITracePath
    {
        public TracePath(TracePathType tracePathType = TracePathType.ByCableTrayConduit)
        {
            TracePathType = tracePathType;
        }

        public List<ITraceConnector> TraceConnectors { get; } = new List<ITraceConnector>();

        public HashSet<ITraceElement> TraceElements { get; } = new HashSet<ITraceElement>();

        public Dictionary<ITraceConnector, double[]> TraceConnectorsTrack { get; } = new Dictionary<ITraceConnector, double[]>();

        public TracePathType TracePathType { get; set; }

        /// <summary>
        /// No route was found: the path is the straight line to the panel.
        /// </summary>
        public bool DirectPathToPanel => TracePathType == TracePathType.ByElement;

        public double Distance { get; set; }

        public double DistanceToNode { get; set; }

        public double DistanceToPanelNode { get; set; }

        public double DistanceInCableTray { get; set; }

        public ITracePath Clone()
        {
            var tracePath = new TracePath(TracePathType)
            {
                Distance = Distance,
                DistanceToNode = DistanceToNode,
                DistanceToPanelNode = DistanceToPanelNode,
                DistanceInCableTray = DistanceInCableTray
            };
            TraceConnectors.ForEach(n => tracePath.AddTrackConnector(n, TraceConnectorsTrack[n][0], TraceConnectorsTrack[n][1]));
            return tracePath;
        }

        public void AddConnector(ITraceConnector traceConnector)
        {
            TraceConnectors.Add(traceConnector);
            if (traceConnector.TraceElement != null) TraceElements.Add(traceConnector.TraceElement);
        }

        /// <summary>
        /// A length run inside a tray, conduit or fitting also counts as length in cable trays.
        /// </summary>
        public void AddDistance(double distance, ITraceNetworkElement traceElement)
        {
            Distance += distance;
            if (traceElement is ITraceElement) DistanceInCableTray += distance;
        }

        public void AddTrackConnector(ITraceConnector traceConnector, double distance, double distanceInCableTray)
        {
            TraceConnectorsTrack[traceConnector] = new[] { distance, distanceInCableTray };
            AddConnector(traceConnector);
        }

        public ITraceConnector GetNextTraceConnector(ITraceConnector traceConnector) =>
            TraceConnectors.SkipWhile(n => n != traceConnector).Skip(1).FirstOrDefault();

        /// <summary>
        /// The path of another element that joins this one at the given connector: from the
        /// element straight to that connector, then on along this path. Under the star topology
        /// each element keeps its own cable, so the distances run from the element; under the
        /// tree topology the length up to the joining connector is already laid and is kept as
        /// DistanceToNode.
        /// </summary>
        public ITracePath SetTrace(IElectricalElement electricalElement, ITraceConnector inTraceConnector, Topology topology)
        {
            var tracePath = new TracePath(TracePathType.ByElement);
            double toNode = inTraceConnector.DistanceTo(electricalElement.Point);
            var start = electricalElement.TraceConnectors.FirstOrDefault();
            if (start != null) tracePath.AddTrackConnector(start, 0, 0);
            tracePath.AddDistance(toNode, electricalElement);
            tracePath.DistanceToNode = toNode;

            double[] joined = TraceConnectorsTrack[inTraceConnector];
            foreach (var traceConnector in TraceConnectors.SkipWhile(n => n != inTraceConnector))
            {
                double[] track = TraceConnectorsTrack[traceConnector];
                tracePath.AddTrackConnector(traceConnector, toNode + track[0] - joined[0], track[1] - joined[1]);
            }

            double rest = Distance - joined[0];
            tracePath.Distance += topology == Topology.Star ? rest : 0;
            tracePath.DistanceInCableTray += topology == Topology.Star ? DistanceInCableTray - joined[1] : 0;
            tracePath.DistanceToPanelNode = toNode + rest;
            return tracePath;
        }
    }
}
