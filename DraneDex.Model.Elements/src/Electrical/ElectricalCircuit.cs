/*
 * Models one circuit in the electrical tree. A panel takes the circuit through Connect, and the
 * circuit takes the elements it feeds through AddElectricalElement. Elements that are panels carry
 * further circuits, so the Child and AllChild properties walk down recursively, while the
 * AllParent properties walk up through ElectricalNodeHelper. Only power circuits get power data,
 * built in the constructor. Warnings, devices and the tree node are each created on first read and
 * reused afterwards.
 */
using System.Collections.Generic;
using System.Linq;
using DraneDex.Model.Elements.Common;
using DraneDex.Model.Elements.Electrical.Helpers;
using DraneDex.Model.Elements.Helpers;
using DraneDex.Model.Interfaces.Common;
using DraneDex.Model.Interfaces.Devices;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Electrical.Enums;

namespace DraneDex.Model.Elements.Electrical
{
    /// <summary>
    /// Circuit of a panel feeding electrical elements; elements that are panels are its children.
    /// </summary>
    public class ElectricalCircuit : Element, IElectricalCircuit
    {
        private IElectricalDeviceContainer _devices;
        private IElectricalWarnings _electricalWarnings;
        private INode _node;
        private string _schemeNotes;
        private string _circuitNumber;
        private double _cableLength;

        /// <summary>
        /// The numeric id is also passed as the element's name, so circuit 12 is named "12".
        /// </summary>
        public ElectricalCircuit(SytaDorElectricalSystemType sytaDorElectricalSystemType, int id, PhasesNumber phasesNumber, CircuitType circuitType)
            : base(id, id.ToString())
        {
            SytaDorElectricalSystemType = sytaDorElectricalSystemType;
            CircuitType = circuitType;
            ElectricalElements = new List<IElectricalElement>();
            Rooms = new List<IRoom>();

            PropertyHelper.SubscribeUpdateProperties(this);

            // Other system types leave IsPower false and both power objects null, which is why
            // AddElectricalElement checks PowerElectrical for null.
            if (sytaDorElectricalSystemType != SytaDorElectricalSystemType.PowerCircuit)
                return;

            // PowerElectricalCircuit captures PowerElectrical in its constructor, so it comes second.
            IsPower = true;
            PowerElectrical = new PowerElectrical(this, phasesNumber);
            PowerElectricalCircuit = new PowerElectricalCircuit(this);
        }

        public ElectricalType ElectricalType => ElectricalType.ElectricalCircuit;
        public SytaDorElectricalSystemType SytaDorElectricalSystemType { get; }
        public IElectricalPanel ElectricalPanel { get; private set; }
        public IPowerElectrical PowerElectrical { get; }
        public IPowerElectricalCircuit PowerElectricalCircuit { get; }
        public IElectricalNode DirectSupply => ElectricalPanel;
        public IElectricalWarnings ElectricalWarnings => _electricalWarnings ?? (_electricalWarnings = new ElectricalWarnings(this));
        public IElectricalDeviceContainer Devices => _devices ?? (_devices = new ElectricalDeviceContainer(this));
        public IElectricalCircuit AsElectricalCircuit => this;
        public IElectricalElement AsElectricalElement => null;
        public IElectricalPanel AsElectricalPanel => null;
        public bool IsElectricalCircuit => true;
        public bool IsElectricalElement => false;
        public bool IsElectricalPanel => false;
        public bool IsPower { get; }

        public string SchemeNotes
        {
            get => _schemeNotes;
            set
            {
                if (value == _schemeNotes) return;
                _schemeNotes = value;
                OnPropertyChanged(nameof(SchemeNotes));
            }
        }

        public List<IElectricalElement> ElectricalElements { get; }
        public CircuitType CircuitType { get; set; }
        public Topology Topology { get; set; }
        public IList<IRoom> Rooms { get; }

        public string CircuitNumber
        {
            get => _circuitNumber;
            set
            {
                if (value == _circuitNumber) return;
                _circuitNumber = value;
                OnPropertyChanged(nameof(CircuitNumber));
            }
        }

        public string CircuitDesignation { get; set; }
        public string LoadName { get; set; }
        public string CableDesignation { get; set; }

        public double CableLength
        {
            get => _cableLength;
            set
            {
                if (value.Equals(_cableLength)) return;
                _cableLength = value;
                OnPropertyChanged(nameof(CableLength));
            }
        }

        public double CableLengthInCableTray { get; set; }
        public double CableLengthOutsideCableTray { get; set; }
        public double CableLengthMax { get; set; }
        public string CableMounting { get; set; }
        /// <summary>
        /// This is true only after Connect has stored a panel, since that is the only place
        /// ElectricalPanel is set.
        /// </summary>
        public bool IsConnected => ElectricalPanel != null;
        public bool LockCableLength { get; set; }
        /// <summary>
        /// Rooms named A and B give "A, B", and no rooms give an empty string.
        /// </summary>
        public string RoomsAsString => string.Join(", ", Rooms.Select(n => n.Name));

        public INode Node => _node ??= new Node(this);

        /// <summary>
        /// Only the fed elements that are panels are children, and any other element ends the tree
        /// at this level.
        /// </summary>
        public IEnumerable<IElectricalPanel> ChildElectricalPanels => ElectricalElements.OfType<IElectricalPanel>();

        /// <summary>
        /// This goes only one level down: the circuits of the panels this circuit feeds directly.
        /// </summary>
        public IEnumerable<IElectricalCircuit> ChildElectricalCircuits => ChildElectricalPanels.SelectMany(n => n.ChildElectricalCircuits);

        /// <summary>
        /// All direct child panels come first, then each one's descendants. With children P1 and P2
        /// where P1 feeds P3, the order is P1, P2, P3.
        /// </summary>
        public IEnumerable<IElectricalPanel> AllChildElectricalPanels => ChildElectricalPanels.Concat(ChildElectricalPanels.SelectMany(n => n.AllChildElectricalPanels));

        public IEnumerable<IElectricalCircuit> AllChildElectricalCircuits => ChildElectricalPanels.SelectMany(n => n.AllChildElectricalCircuits);

        /// <summary>
        /// These are this circuit's own elements, including the panels, followed by everything
        /// below each child panel.
        /// </summary>
        public IEnumerable<IElectricalElement> AllChildElectricalElements => ElectricalElements.Concat(ChildElectricalPanels.SelectMany(n => n.AllChildElectricalElements));

        public IEnumerable<IElectricalCircuit> AllParentElectricalCircuits => ElectricalNodeHelper.GetAllParentElectricalCircuits(this);

        /// <summary>
        /// The walk starts at the panel feeding this circuit, not at the circuit itself.
        /// </summary>
        public IEnumerable<IElectricalPanel> AllParentElectricalPanels => ElectricalNodeHelper.GetAllParentElectricalPanels(ElectricalPanel);

        public void AddElectricalElement(IElectricalElement electricalElement)
        {
            // A repeated element is not listed twice, but its back-reference and room are still
            // set again below.
            if (!ElectricalElements.Contains(electricalElement))
                ElectricalElements.Add(electricalElement);
            // The element's circuit reference is overwritten on every call, whether or not it was
            // already listed.
            electricalElement.ElectricalCircuit = this;
            ElectricalHelper.AddRoom(this, electricalElement);

            // The circuit gathers the load classifications of the elements it feeds.
            var loadClassification = electricalElement.PowerElectrical?.LoadClassification;
            // Stop here when this is not a power circuit, or when the element has no power data or
            // no load classification.
            if (PowerElectrical == null || loadClassification == null)
                return;
            // The link is kept in both directions without duplicates: the circuit lists the
            // classification and the classification lists the circuit.
            if (!PowerElectrical.LoadClassifications.Contains(loadClassification))
                PowerElectrical.LoadClassifications.Add(loadClassification);
            // A classification whose circuit list is null gets no back-link, and no list is
            // created for it.
            if (loadClassification.ElectricalCircuits != null && !loadClassification.ElectricalCircuits.Contains(this))
                loadClassification.ElectricalCircuits.Add(this);
        }

        public void AddElectricalElements(IEnumerable<IElectricalElement> electricalElements)
        {
            foreach (var electricalElement in electricalElements)
                AddElectricalElement(electricalElement);
        }

        public void Connect(IElectricalPanel electricalPanel)
        {
            // Connect sets both directions: the circuit points at the panel, and the panel's list
            // gains the circuit once.
            ElectricalPanel = electricalPanel;
            if (!electricalPanel.ElectricalCircuits.Contains(this))
                electricalPanel.ElectricalCircuits.Add(this);

            // Power data is linked only when both the circuit and the panel are power items, so a
            // power circuit on a non-power panel stays unlinked.
            if (IsPower && electricalPanel.IsPower)
                PowerElectricalHelper.Connect(this, electricalPanel);
        }
    }
}
