// Stand-in for Revit's API: ElectricalSystem, a circuit made from a connector, fed by its base equipment.
using System.Linq;

namespace Autodesk.Revit.DB.Electrical
{
    public class ElectricalSystem : Element
    {
        // A circuit is an element of the Electrical Circuits category.
        public ElectricalSystem()
        {
            Category = new Category(BuiltInCategory.OST_ElectricalCircuit, "Electrical Circuits");
        }

        public ElectricalSystemType SystemType { get; set; }

        public FamilyInstance BaseEquipment { get; set; }

        public ElementSet Elements { get; } = new ElementSet();

        public string CircuitNumber { get; internal set; } = "";

        public CircuitType CircuitType { get; internal set; }

        public int PolesNumber { get; set; } = 1;

        public void DisconnectPanel()
        {
            BaseEquipment = null;
            CircuitNumber = "";
        }

        // The circuit takes the lowest number not used by the panel's other circuits.
        public bool SelectPanel(FamilyInstance panel)
        {
            var used = Document.Elements.OfType<ElectricalSystem>().Where(n => n.BaseEquipment?.Id == panel.Id).Select(n => n.CircuitNumber).ToList();
            BaseEquipment = panel;
            CircuitNumber = Enumerable.Range(1, used.Count + 1).First(n => !used.Contains(n.ToString())).ToString();
            return true;
        }

        public static ElectricalSystem Create(Connector connector, ElectricalSystemType electricalSystemType) =>
            connector.Owner.Document.Create.NewElectricalSystem(connector, electricalSystemType);

        // The panel's name, the load's name and the connectors joining the circuit to its loads.
        public string PanelName => BaseEquipment?.Name ?? "";

        public string LoadName { get; set; } = "";

        public ConnectorManager ConnectorManager { get; } = new ConnectorManager();
    }
}
