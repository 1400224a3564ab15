// Stand-in for Revit's API: ElectricalSystem, a circuit made from a connector.
namespace Autodesk.Revit.DB.Electrical
{
    public class ElectricalSystem : Element
    {
        public ElectricalSystemType SystemType { get; set; }

        public static ElectricalSystem Create(Connector connector, ElectricalSystemType electricalSystemType) =>
            connector.Owner.Document.Create.NewElectricalSystem(connector, electricalSystemType);
    }
}
