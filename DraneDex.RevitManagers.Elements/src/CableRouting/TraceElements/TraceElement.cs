using System;
using System.Collections.ObjectModel;
using System.Linq;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Geometry;

namespace DraneDex.RevitManagers.CableRouting.TraceElements
{
    /// <summary>
    /// A trace element that cables run through (tray, conduit or their fittings). It lists the
    /// circuits routed through it, by name and as "#id#" tokens (the form 028's view filters look
    /// for in Ids_Refs), and the cross-section of their cables.
    /// </summary>
    public abstract class TraceElement : TraceNetworkElement, ITraceElement
    {
        private ObservableCollection<IElectricalCircuit> _electricalCircuits;
        private int _lastStartConnectorId;

        protected TraceElement(int id) : base(id)
        {
            ElectricalCircuits = new ObservableCollection<IElectricalCircuit>();
        }

        public ObservableCollection<IElectricalCircuit> ElectricalCircuits
        {
            get => _electricalCircuits;
            set
            {
                _electricalCircuits = value;
                _electricalCircuits.CollectionChanged += (sender, args) => SetElectricalCircuitsValues();
                SetElectricalCircuitsValues();
            }
        }

        public string ElectricalCircuitsNames { get; set; }

        public string ElectricalCircuitsIds { get; set; }

        /// <summary>
        /// Cross-section of all cables in mm²: each circuit's cables counted by their diameter.
        /// </summary>
        public double AllCablesSection { get; set; }

        public ITraceConnector CreateStartConnector(IElectricalElement electricalElement)
        {
            var traceConnector = new TraceConnector(GetNewStartConnectorId(), this, GetNearestPoint(electricalElement));
            AddTraceConnector(traceConnector);
            return traceConnector;
        }

        /// <summary>
        /// The nearest of this element's connector points.
        /// </summary>
        public virtual IPoint GetNearestPoint(IElectricalElement electricalElement) =>
            TraceConnectors.Select(n => n.Point).OrderBy(n => n.DistanceTo(electricalElement.Point)).FirstOrDefault();

        /// <summary>
        /// Start connectors count down from -1, so they never meet the ids of Revit's connectors.
        /// </summary>
        public int GetNewStartConnectorId() => --_lastStartConnectorId;

        private void SetElectricalCircuitsValues()
        {
            ElectricalCircuitsNames = string.Join(", ", ElectricalCircuits.Select(n => n.Name));
            ElectricalCircuitsIds = string.Concat(ElectricalCircuits.Select(n => $"#{n.Id}#"));
            AllCablesSection = ElectricalCircuits.Sum(n =>
                Math.PI * Math.Pow(n.Devices.CableDiameter / 2, 2) * Math.Max(1, n.Devices.CablesCount));
        }
    }
}
