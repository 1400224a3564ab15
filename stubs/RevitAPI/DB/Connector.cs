// Stand-in for Revit's API: Connector of an element, with the connector info the host set on it.
namespace Autodesk.Revit.DB
{
    public class Connector
    {
        public Connector(Element owner)
        {
            Owner = owner;
        }

        public Element Owner { get; }

        public int Id { get; set; }

        public Domain Domain { get; set; } = Domain.DomainElectrical;

        public XYZ Origin { get; set; } = XYZ.Zero;

        // Stand-in only: the info GetMEPConnectorInfo gives.
        public MEPConnectorInfo MEPConnectorInfo { get; set; }

        public MEPConnectorInfo GetMEPConnectorInfo() => MEPConnectorInfo;

        // Cable routing and circuits: the connectors this one is joined to, and its system type.
        public ConnectorSet AllRefs { get; } = new ConnectorSet();

        public bool IsConnected => !AllRefs.IsEmpty;

        public Electrical.ElectricalSystemType ElectricalSystemType { get; set; }

        public void ConnectTo(Connector connector)
        {
            AllRefs.Insert(connector);
            connector.AllRefs.Insert(this);
        }
    }
}
