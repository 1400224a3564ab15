/*
 * A process-wide registry of the electrical model, reached through static members that all read
 * Instance. Create or Destroy therefore swaps the whole registry at once. Panels fed straight from
 * a system type hang under a root node that is made on demand for that type, and the ordered
 * queries start from these roots and walk down through panels and circuits. The Add methods skip
 * items already present.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Electrical.Enums;

namespace DraneDex.Model.Elements.Electrical
{
    /// <summary>
    /// Registry of the whole electrical model of the running command: panels, circuits, elements,
    /// load classifications, demand factors and the system-type roots.
    /// </summary>
    public class ElectricalData
    {
        private readonly List<IElectricalPanel> _electricalPanels = new List<IElectricalPanel>();
        private readonly List<IElectricalCircuit> _electricalCircuits = new List<IElectricalCircuit>();
        private readonly List<IElectricalElement> _electricalElements = new List<IElectricalElement>();
        private readonly ObservableCollection<ILoadClassification> _loadClassifications = new ObservableCollection<ILoadClassification>();
        private readonly ObservableCollection<IDemandFactor> _demandFactors = new ObservableCollection<IDemandFactor>();
        private readonly ObservableCollection<INode> _electricalSystemTypes = new ObservableCollection<INode>();
        /// <summary>
        /// Holds one item per system type, made on first request, and its node is also published in
        /// _electricalSystemTypes.
        /// </summary>
        private readonly Dictionary<SytaDorElectricalSystemType, SytaDorElectricalSystemTypeItem> _electricalSystemTypeItems = new Dictionary<SytaDorElectricalSystemType, SytaDorElectricalSystemTypeItem>();

        /// <summary>
        /// It starts with an empty registry, so the static accessors work even before Create is
        /// called.
        /// </summary>
        public static ElectricalData Instance { get; private set; } = new ElectricalData();

        /// <summary>
        /// Create and Destroy both put a fresh empty registry in place. Collections fetched earlier
        /// still point at the old one and keep its data.
        /// </summary>
        public static void Create() => Instance = new ElectricalData();

        public static void Destroy() => Instance = new ElectricalData();

        public static List<IElectricalPanel> ElectricalPanels => Instance._electricalPanels;

        public static List<IElectricalCircuit> ElectricalCircuits => Instance._electricalCircuits;

        public static List<IElectricalElement> ElectricalElements => Instance._electricalElements;

        public static ObservableCollection<ILoadClassification> LoadClassifications => Instance._loadClassifications;

        public static ObservableCollection<IDemandFactor> DemandFactors => Instance._demandFactors;

        public static ObservableCollection<INode> ElectricalSystemTypes => Instance._electricalSystemTypes;

        public static SytaDorElectricalSystemTypeItem GetElectricalSystemTypeItem(SytaDorElectricalSystemType sytaDorElectricalSystemType)
        {
            var items = Instance._electricalSystemTypeItems;
            if (items.TryGetValue(sytaDorElectricalSystemType, out var item))
                return item;

            // The root for a system type asked for the first time is also added to
            // ElectricalSystemTypes, so observers of that collection see it.
            item = new SytaDorElectricalSystemTypeItem(sytaDorElectricalSystemType);
            items.Add(sytaDorElectricalSystemType, item);
            ElectricalSystemTypes.Add(item.Node);
            return item;
        }

        /// <summary>
        /// Registers a panel fed directly from the system (no parent circuit).
        /// </summary>
        public static void AddElectricalPanelToSystemType(SytaDorElectricalSystemType sytaDorElectricalSystemType, IElectricalPanel electricalPanel)
        {
            // Attaching the panel under the root is what makes GetFirstElectricalPanels and the
            // ordered queries return it.
            GetElectricalSystemTypeItem(sytaDorElectricalSystemType).Node.AddChild(electricalPanel.Node);
            AddElectricalPanel(electricalPanel);
        }

        public static void AddElectricalPanel(IElectricalPanel electricalPanel)
        {
            // Contains uses the panel's equality and scans the list, so each add costs time in
            // proportion to the registered count.
            if (!ElectricalPanels.Contains(electricalPanel))
                ElectricalPanels.Add(electricalPanel);
        }

        public static void AddElectricalCircuit(IElectricalCircuit electricalCircuit)
        {
            if (!ElectricalCircuits.Contains(electricalCircuit))
                ElectricalCircuits.Add(electricalCircuit);
        }

        public static void AddElectricalElement(IElectricalElement electricalElement)
        {
            if (!ElectricalElements.Contains(electricalElement))
                ElectricalElements.Add(electricalElement);
        }

        /// <summary>
        /// Returns null when no panel has the id. If two share an id, the one registered first
        /// wins.
        /// </summary>
        public static IElectricalPanel GetElectricalPanel(int id) => ElectricalPanels.FirstOrDefault(n => n.Id == id);

        public static IElectricalCircuit GetElectricalCircuit(int id) => ElectricalCircuits.FirstOrDefault(n => n.Id == id);

        /// <summary>
        /// A panel also counts as an element of its parent circuit.
        /// </summary>
        public static IElectricalElement GetElectricalElement(int id) =>
            ElectricalElements.FirstOrDefault(n => n.Id == id) ?? ElectricalPanels.FirstOrDefault(n => n.Id == id);

        public static IEnumerable<IElectricalCircuit> GetElectricalCircuits(IEnumerable<int> ids)
        {
            // The set makes each lookup constant and drops repeated ids. The result is evaluated
            // lazily against the registry when enumerated, in registry order rather than id order.
            var idSet = new HashSet<int>(ids);
            return ElectricalCircuits.Where(n => idSet.Contains(n.Id));
        }

        /// <summary>
        /// Calling this for a system type not seen before creates and publishes its root, and then
        /// yields nothing.
        /// </summary>
        public static IEnumerable<IElectricalPanel> GetFirstElectricalPanels(SytaDorElectricalSystemType sytaDorElectricalSystemType) =>
            GetElectricalSystemTypeItem(sytaDorElectricalSystemType).Node.Children.Select(n => n.ReferenceElement).OfType<IElectricalPanel>();

        /// <summary>
        /// Panels from the sources down, each followed by everything it feeds.
        /// </summary>
        public static IEnumerable<IElectricalPanel> GetAllElectricalPanels(SytaDorElectricalSystemType sytaDorElectricalSystemType) =>
            GetFirstElectricalPanels(sytaDorElectricalSystemType).SelectMany(n => new[] { n }.Concat(n.AllChildElectricalPanels));

        /// <summary>
        /// Panels from the farthest up to the sources, so a panel comes after all the panels it
        /// feeds.
        /// </summary>
        public static IEnumerable<IElectricalPanel> GetReverseElectricalPanels(SytaDorElectricalSystemType sytaDorElectricalSystemType) =>
            GetAllElectricalPanels(sytaDorElectricalSystemType).Reverse();

        /// <summary>
        /// Each first panel's depth-first walk is concatenated in root-child order. If panel P has
        /// child circuits C1 and C2, and C1 feeds panel P2 with circuit C3, the result is P, C1,
        /// P2, C3, C2.
        /// </summary>
        public static IEnumerable<IElectrical> GetOrderedElectricalItems(SytaDorElectricalSystemType sytaDorElectricalSystemType) =>
            GetFirstElectricalPanels(sytaDorElectricalSystemType).SelectMany(GetOrderedElectricalItems);

        /// <summary>
        /// Depth first: the panel, then each of its circuits followed by what that circuit feeds.
        /// </summary>
        public static IEnumerable<IElectrical> GetOrderedElectricalItems(IElectricalPanel electricalPanel) =>
            new IElectrical[] { electricalPanel }.Concat(electricalPanel.ChildElectricalCircuits.SelectMany(GetOrderedElectricalItems));

        /// <summary>
        /// A circuit that feeds no panel yields only itself. Otherwise each child panel's full walk
        /// follows it, in child order.
        /// </summary>
        public static IEnumerable<IElectrical> GetOrderedElectricalItems(IElectricalCircuit electricalCircuit) =>
            new IElectrical[] { electricalCircuit }.Concat(electricalCircuit.ChildElectricalPanels.SelectMany(GetOrderedElectricalItems));
    }
}
