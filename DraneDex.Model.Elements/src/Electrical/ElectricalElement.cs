/*
 * Models an electrical family element that belongs to a supply circuit and to a trace network. The
 * full constructor creates the collections, subscribes property updates through PropertyHelper,
 * and creates power data only for the power-circuit system type. Panel, parent circuits and parent
 * panels are all derived from ElectricalCircuit, so they change when that circuit is reassigned.
 * Devices and warnings are built lazily on first read. Trace connectors live in a private list
 * that AddTraceConnector fills and ResetTraceConnectors empties.
 */
using DraneDex.Model.Elements.Common;
using DraneDex.Model.Elements.Geometry;
using DraneDex.Model.Elements.Helpers;
using DraneDex.Model.Interfaces.Common;
using DraneDex.Model.Interfaces.Devices;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Electrical.Enums;
using DraneDex.Model.Interfaces.Geometry;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.ComponentModel.DataAnnotations;
using DraneDex.Model.Elements.Electrical.Helpers;


namespace DraneDex.Model.Elements.Electrical
{
    /// <summary>
    /// Электрический объект семейства (Switch, Lamp, Socket, Facility, Panel, Cable Tray)
    /// </summary>
    public class ElectricalElement : Element, IElectricalElement
    {
        private readonly List<ITraceConnector> _traceConnectors;
        private IElement _traceNode;

        /// <summary>
        /// This constructor sets none of the collections, Point or ElectricalType, so they keep
        /// their default values.
        /// </summary>
        public ElectricalElement(int id, string name) : base(id, name) { }
        public ElectricalElement(
            int id,
            string name,
            SytaDorBuiltInCategory sytaDorBuiltInCategory,
            SytaDorElectricalSystemType sytaDorElectricalSystemType,
            IPoint point,
            PhasesNumber phasesNumber = PhasesNumber.One)
            : base(id, name)
        {
            ElectricalType = ElectricalType.ElectricalElement;
            SytaDorBuiltInCategory = sytaDorBuiltInCategory;
            SytaDorElectricalSystemType = sytaDorElectricalSystemType;
            // A null point is replaced with a new Point, so Point is non-null after this
            // constructor.
            Point = point ?? new Point();
            _traceConnectors = new List<ITraceConnector>();
            TraceElements = new List<ITraceElement>();
            SupplyElectricalCircuits = new List<IElectricalCircuit>();

            PropertyHelper.SubscribeUpdateProperties(this);

            // Only power circuits get IsPower true and a PowerElectrical. Every other system type
            // leaves PowerElectrical null.
            if (sytaDorElectricalSystemType != SytaDorElectricalSystemType.PowerCircuit)
                return;

            IsPower = true;
            PowerElectrical = new PowerElectrical(this, phasesNumber);
        }

        #region IModelElectricalElement

        public ElectricalType ElectricalType { get; protected set; }
        public SytaDorBuiltInCategory SytaDorBuiltInCategory { get; set; }
        public SytaDorElectricalSystemType SytaDorElectricalSystemType { get; }
        public IPowerElectrical PowerElectrical { get; }
        /// <summary>
        /// The direct supply is the assigned circuit itself, so it is null until ElectricalCircuit
        /// is set.
        /// </summary>
        public IElectricalNode DirectSupply => ElectricalCircuit;
        public IElectricalCircuit ElectricalCircuit { get; set; }
        public IElectricalPanel ElectricalPanel => ElectricalCircuit?.ElectricalPanel;
        public List<IElectricalCircuit> SupplyElectricalCircuits { get; set; }

        public IEnumerable<IElectricalCircuit> AllParentElectricalCircuits =>
            ElectricalNodeHelper.GetAllParentElectricalCircuits(this);

        public IEnumerable<IElectricalPanel> AllParentElectricalPanels =>
            ElectricalNodeHelper.GetAllParentElectricalPanels(ElectricalPanel);

        /// <summary>
        /// The container is created on the first read and the same instance is returned afterwards.
        /// </summary>
        public IElectricalDeviceContainer Devices => _devices ?? (_devices = new ElectricalDeviceContainer(this));

        public IElectricalWarnings ElectricalWarnings => _electricalWarnings ?? (_electricalWarnings = new ElectricalWarnings(this));

        public IElectricalCircuit AsElectricalCircuit => null;
        public IElectricalElement AsElectricalElement => this;
        /// <summary>
        /// Virtual so that a panel subclass can return itself. Here it always yields null.
        /// </summary>
        public virtual IElectricalPanel AsElectricalPanel => null;

        #endregion


        #region IModelElement

        public IPoint Point { get; set; }
        public ILevel Level { get; set; }
        public IRoom Room { get; set; }

        #endregion


        #region Свойства

        private IElectricalDeviceContainer _devices;
        private IElectricalWarnings _electricalWarnings;
        private string _schemeNotes;

        public bool IsElectricalCircuit => false;
        public bool IsElectricalElement => ElectricalType == ElectricalType.ElectricalElement;
        /// <summary>
        /// This is a type test, so it is true for subclasses implementing IElectricalPanel even
        /// though IsElectricalElement looks only at ElectricalType.
        /// </summary>
        public bool IsElectricalPanel => this is IElectricalPanel;
        public bool IsPower { get; }

        [Display(AutoGenerateFilter = false)]
        public string SchemeNotes
        {
            get => _schemeNotes;
            set
            {
                // Assigning an equal value raises no change notification.
                if (value == _schemeNotes)
                    return;

                _schemeNotes = value;
                OnPropertyChanged(nameof(SchemeNotes));
            }
        }

        public double CableReserve { get; set; }

        public string ServiceType { get; set; }

        public bool SytaDorObject { get; set; }

        /// <summary>
        /// False when Room is null, because the lifted comparison with null is false, and also when
        /// the room's Id is zero or negative.
        /// </summary>
        public bool InRoom => Room?.Id > 0;

        #endregion


        #region ITraceNetworkElement

        public IElement TraceNode
        {
            get => _traceNode;
            set
            {
                _traceNode = value;
                // A trace-network node copies its network. A null node keeps the current network
                // while TraceElements is non-empty and clears it otherwise. Any other node leaves
                // TraceNetwork unchanged, although the node itself is stored in every case.
                switch (_traceNode)
                {
                    case ITraceNetworkElement traceNetworkElement:
                        TraceNetwork = traceNetworkElement.TraceNetwork;
                        break;
                    case null when TraceElements.Any():
                        return;
                    case null:
                        TraceNetwork = null;
                        break;
                }
            }
        }

        public ITraceNetwork TraceNetwork { get; set; }

        public IList<ITraceElement> TraceElements { get; set; }

        public IEnumerable<ITraceConnector> TraceConnectors => _traceConnectors;
        
        public void AddTraceConnector(ITraceConnector traceConnector) => _traceConnectors.Add(traceConnector);

        public bool ContainsConnector(int id) => TraceConnectors.FirstOrDefault(n => n.Id == id) != null;

        /// <summary>
        /// The search follows list order, not the nearest Id. With connectors ordered 9, 6, 3 and a
        /// given Id of 5, it returns 9. With a given Id of 9, it returns 6. It returns null if no
        /// other Id exists.
        /// </summary>
        public ITraceConnector GetNextConnector(ITraceConnector traceConnector) =>
            TraceConnectors.FirstOrDefault(n => n.Id > traceConnector.Id) ??
            TraceConnectors.FirstOrDefault(n => n.Id < traceConnector.Id);

        /// <summary>
        /// Returns the first connector in list order that reports a link to the panel, or null if
        /// none does.
        /// </summary>
        public ITraceConnector GetTraceConnectorToPanel(IElectricalPanel electricalPanel) => TraceConnectors.FirstOrDefault(n => n.IsTraceConnectorToPanel(electricalPanel));

        /// <summary>
        /// TraceElements gets a fresh list, so holders of the old list keep its contents. The
        /// connector list is cleared in place. TraceNode and TraceNetwork are not touched.
        /// </summary>
        public void ResetTraceConnectors()
        {
            TraceElements = new List<ITraceElement>();
            _traceConnectors.Clear();
        }

        #endregion
    }
}
