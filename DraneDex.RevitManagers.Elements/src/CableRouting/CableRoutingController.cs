using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;
using DraneDex.Controllers;
using DraneDex.Controllers.Locker;
using DraneDex.Model.Elements.Electrical;
using DraneDex.Model.Interfaces.Controllers;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Electrical.Enums;
using DraneDex.Resources.Common.Revit;
using DraneDex.RevitData;
using RevitAPIVersions.Resolver;

namespace DraneDex.RevitManagers.CableRouting
{
    /// <summary>
    /// Cable lengths of the circuits along the trace networks: each element's route to its panel
    /// over trays and conduits, summed per element for the star topology and with the shared
    /// runs counted once for the tree topology, lengthened by the project's cable reserve percent,
    /// plus the elements' cable reserves. The lengths go to the circuits in millimetres, the
    /// routed circuits to the trays and conduits.
    /// </summary>
    public class CableRoutingController : ICableRoutingController
    {
        public List<string> ServiceTypes { get; set; } = new List<string>();

        public void CalculateAll()
        {
            var traceNetworkController = new TraceNetworkController();
            ElectricalData.ElectricalPanels.ForEach(traceNetworkController.SetLinksElements);

            var traceElements = TraceNetworkController.TraceNetworks.SelectMany(n => n.TraceElements).ToList();
            traceElements.ForEach(n =>
            {
                n.ElectricalCircuits.Clear();
                n.ResetTraceConnectors();
            });

            // The lengths go to Revit now, not into the queue UpdateLock keeps after a conversion.
            bool updateLocked = UpdateLock.Locked;
            UpdateLock.Unlock();
            try
            {
                DocumentController.ExecuteTransaction(() =>
                {
                    foreach (var electricalCircuit in ElectricalData.ElectricalCircuits.Where(n => n.ElectricalPanel != null))
                        Calculate(electricalCircuit, traceNetworkController);

                    foreach (var traceElement in traceElements)
                    {
                        SytaDorController.UpdateController?.UpdateTraceElement(traceElement, nameof(ITraceElement.ElectricalCircuitsIds));
                        SytaDorController.UpdateController?.UpdateTraceElement(traceElement, nameof(ITraceElement.ElectricalCircuitsNames));
                        SytaDorController.UpdateController?.UpdateTraceElement(traceElement, nameof(ITraceElement.AllCablesSection));
                    }
                }, TransactionNames.CableRouting);
            }
            finally
            {
                UpdateLock.SetLock(updateLocked);
            }
        }

        /// <summary>
        /// The service types of the document's trays and conduits.
        /// </summary>
        public void AllServiceTypes()
        {
            using var collector = new FilteredElementCollector(DocumentController.Document);
            ServiceTypes = collector.OfClass(typeof(CableTrayConduitBase))
                .Select(n => n.get_Parameter(BuiltInParameter.RBS_CTC_SERVICE_TYPE)?.AsString())
                .Where(n => !string.IsNullOrEmpty(n))
                .Distinct()
                .OrderBy(n => n)
                .ToList();
        }

        private static void Calculate(IElectricalCircuit electricalCircuit, TraceNetworkController traceNetworkController)
        {
            var tracePaths = electricalCircuit.ElectricalElements
                .Select(n => traceNetworkController.GetTracePath(n, electricalCircuit.ElectricalPanel))
                .ToList();
            if (!tracePaths.Any()) return;

            foreach (var tracePath in tracePaths)
            {
                tracePath.TraceConnectors[0].AddTracePathToPanel(electricalCircuit, tracePath);
                foreach (var traceElement in tracePath.TraceElements.Where(n => !n.ElectricalCircuits.Contains(electricalCircuit)))
                    traceElement.ElectricalCircuits.Add(electricalCircuit);
            }

            if (electricalCircuit.LockCableLength) return;

            (double length, double inCableTray) = electricalCircuit.Topology == Topology.Star
                ? (tracePaths.Sum(n => n.Distance), tracePaths.Sum(n => n.DistanceInCableTray))
                : GetSharedLength(tracePaths);
            length *= 1 + SytaDorController.ElectricalSettings.CableReservePercent;
            double reserve = electricalCircuit.ElectricalElements.Sum(n => n.CableReserve);

            electricalCircuit.CableLengthMax = tracePaths.Max(n => n.Distance).ConvertFromInternalUnitsToMillimeters();
            electricalCircuit.CableLengthInCableTray = inCableTray.ConvertFromInternalUnitsToMillimeters();
            electricalCircuit.CableLengthOutsideCableTray = (length + reserve - inCableTray).ConvertFromInternalUnitsToMillimeters();
            electricalCircuit.CableLength = (length + reserve).ConvertFromInternalUnitsToMillimeters();

            // CableLength tells its change itself; the other lengths are handed on here.
            foreach (var propertyName in new[] { nameof(IElectricalCircuit.CableLengthMax), nameof(IElectricalCircuit.CableLengthInCableTray), nameof(IElectricalCircuit.CableLengthOutsideCableTray) })
                SytaDorController.UpdateController?.UpdateProperty(electricalCircuit, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Each step between two connectors is counted once, however many routes share it.
        /// </summary>
        private static (double, double) GetSharedLength(IEnumerable<ITracePath> tracePaths)
        {
            var steps = new Dictionary<(ITraceConnector, ITraceConnector), double[]>();
            foreach (var tracePath in tracePaths)
                for (int i = 1; i < tracePath.TraceConnectors.Count; i++)
                {
                    var from = tracePath.TraceConnectorsTrack[tracePath.TraceConnectors[i - 1]];
                    var to = tracePath.TraceConnectorsTrack[tracePath.TraceConnectors[i]];
                    steps[(tracePath.TraceConnectors[i - 1], tracePath.TraceConnectors[i])] = new[] { to[0] - from[0], to[1] - from[1] };
                }

            return (steps.Values.Sum(n => n[0]), steps.Values.Sum(n => n[1]));
        }
    }
}
