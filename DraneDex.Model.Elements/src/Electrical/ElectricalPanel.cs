/*
 * Models an electrical panel as a node in a panel tree that holds its circuits, cabinets and
 * cabinet settings. Construction creates the collections and, for power-circuit panels only, a
 * power panel helper. The typed constructor then adds a transformer or section panel according to
 * the electrical type. Tree queries walk the lazily created node to collect child and descendant
 * panels and their circuits. Circuits are attached by asking each circuit to connect itself to
 * this panel, and batches are sorted by circuit number first.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using DraneDex.Helpers.Common.Comparer;
using DraneDex.Model.Elements.Electrical.Helpers;
using DraneDex.Model.Elements.Geometry;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Electrical.Enums;
using DraneDex.Model.Interfaces.Geometry;

namespace DraneDex.Model.Elements.Electrical
{
    public class ElectricalPanel : ElectricalElement, IElectricalPanel
    {
        /// <summary>
        /// Only the base sets id and name here, so the collections, cabinet settings, type and
        /// power panel stay null.
        /// </summary>
        public ElectricalPanel(int id, string name) : base(id, name)
        {
        }

        public ElectricalPanel(int id, string name, SytaDorBuiltInCategory sytaDorBuiltInCategory, SytaDorElectricalSystemType sytaDorElectricalSystemType, IPoint point, PhasesNumber phasesNumber = PhasesNumber.One) : base(id, name, sytaDorBuiltInCategory, sytaDorElectricalSystemType, point, phasesNumber)
        {
            ElectricalType = ElectricalType.ElectricalPanel;
            ElectricalCircuits = new ObservableCollection<IElectricalCircuit>();
            Cabinets = new List<ICabinet>();
            CabinetSettings = new CabinetSettings();

            // Other system types leave PowerElectricalPanel null.
            if (sytaDorElectricalSystemType == SytaDorElectricalSystemType.PowerCircuit)
            {
                PowerElectricalPanel = new PowerElectricalPanel(this);
            }
        }

        /// <summary>
        /// Chains to the constructor above first, so PowerElectricalPanel already exists, or is
        /// null, when SetSpecifyPanel runs; a non-power system type therefore makes this
        /// constructor throw.
        /// </summary>
        public ElectricalPanel(int id, string name, ElectricalType electricalType, SytaDorBuiltInCategory sytaDorBuiltInCategory, SytaDorElectricalSystemType sytaDorElectricalSystemType, IPoint point, PhasesNumber phasesNumber = PhasesNumber.One) : this(id, name, sytaDorBuiltInCategory, sytaDorElectricalSystemType, point, phasesNumber)
        {
            ElectricalType = electricalType;
            SetSpecifyPanel(electricalType);
        }

        private void SetSpecifyPanel(ElectricalType electricalType)
        {
            // This throws for any panel without a power panel, even when the requested type is the
            // plain ElectricalPanel.
            if (PowerElectricalPanel is null) throw new NullReferenceException(nameof(PowerElectricalPanel));

            switch (electricalType)
            {
                case ElectricalType.ElectricalPanel:
                    break;
                case ElectricalType.ElectricalTransformer:
                    // The transformer is attached to the power panel, not to this panel directly.
                    PowerElectricalPanel.ElectricalTransformer = new ElectricalTransformer(PowerElectricalPanel);
                    break;
                case ElectricalType.ElectricalSectionPanel:
                    SectionPanel = new SectionPanel(this);
                    break;
                // Any other electrical type is rejected with ArgumentOutOfRangeException.
                default:
                    throw new ArgumentOutOfRangeException(nameof(electricalType), electricalType, $"{electricalType} is not valid {nameof(electricalType)} for {nameof(IElectricalPanel)}");
            }
        }

        #region Properties

        public override IElectricalPanel AsElectricalPanel => this;

        /// <summary>
        /// Own circuits come first, then the circuits of every descendant panel reached through
        /// Node.AllChildren. The sequence is rebuilt on each enumeration.
        /// </summary>
        public IEnumerable<IElectricalCircuit> AllChildElectricalCircuits => ChildElectricalCircuits.Concat(AllChildElectricalPanels.SelectMany(n => n.ChildElectricalCircuits));

        public IEnumerable<IElectricalElement> AllChildElectricalElements => AllChildElectricalCircuits.SelectMany(n => n.ElectricalElements);

        /// <summary>
        /// Node entries whose reference element is not a panel are dropped by OfType.
        /// </summary>
        public IEnumerable<IElectricalPanel> AllChildElectricalPanels => Node.AllChildren.Select(n => n.ReferenceElement).OfType<IElectricalPanel>();

        public IEnumerable<IElectricalCircuit> ChildElectricalCircuits => ElectricalCircuits;

        public IEnumerable<IElectricalPanel> ChildElectricalPanels => Node.Children.Select(n => n.ReferenceElement).OfType<IElectricalPanel>();

        private INode _node;

        /// <summary>
        /// The node is created on first access with this panel as its reference element and reused
        /// afterwards.
        /// </summary>
        public INode Node => _node ??= new Common.Node(this);

        public ObservableCollection<IElectricalCircuit> ElectricalCircuits { get; }

        public IPowerElectricalPanel PowerElectricalPanel { get; }

        /// <summary>
        /// Parent circuit.
        /// </summary>
        public IElectricalCircuit ParentElectricalCircuit => ElectricalCircuit;

        public ISectionPanel SectionPanel { get; private set; }

        public ISmartPanel SmartPanel { get; set; }

        /// <summary>
        /// List of cabinets contained in the electric panel.
        /// </summary>
        public List<ICabinet> Cabinets { get; }

        /// <summary>
        /// Cabinet settings of the electric panel.
        /// </summary>
        public ICabinetSettings CabinetSettings { get; }

        public ITraceNetwork MainTraceNetwork { get; set; }

        #endregion

        /// <summary>
        /// Links the child's node under this panel's node, which is what ChildElectricalPanels and
        /// AllChildElectricalPanels read.
        /// </summary>
        public void AddChildNode(IElectricalPanel electricalPanel)
        {
            Node.AddChild(electricalPanel.Node);
        }

        public void AddElectricalCircuit(IElectricalCircuit electricalCircuit)
        {
            // The circuit's Connect does the attaching; this method does not add to
            // ElectricalCircuits itself.
            electricalCircuit.Connect(this);
        }

        public void AddElectricalCircuits(List<IElectricalCircuit> electricalCircuits)
        {
            // Circuits are sorted with StringWithNumbersComparer before connecting, so the
            // connection order follows circuit numbers rather than list order.
            IOrderedEnumerable<IElectricalCircuit> orderedElectricalCircuits = electricalCircuits.OrderBy(n => n.CircuitNumber, new StringWithNumbersComparer(true));

            foreach(IElectricalCircuit electricalCircuit in orderedElectricalCircuits)
            {
                electricalCircuit.Connect(this);
            }
        }

        /// <summary>
        /// Delegates to ElectricalHelper.CheckConnectToPanel with this panel as the source.
        /// </summary>
        public bool CheckConnectToPanel(IElectricalPanel targetElectricalPanel) => ElectricalHelper.CheckConnectToPanel(this, targetElectricalPanel);
    }
}
