// Stand-in for Revit's API: ElectricalSystem, a circuit made from a connector, fed by its base equipment.
namespace Autodesk.Revit.DB.Electrical
{
    public class ElectricalSystem : Element
    {
        public ElectricalSystemType SystemType { get; set; }

        public FamilyInstance BaseEquipment { get; set; }

        public ElementSet Elements { get; } = new ElementSet();

        public static ElectricalSystem Create(Connector connector, ElectricalSystemType electricalSystemType) =>
            connector.Owner.Document.Create.NewElectricalSystem(connector, electricalSystemType);
    }
}
