// Stand-in for Revit's API: ConnectorManager, the connectors of an element.
namespace Autodesk.Revit.DB
{
    public class ConnectorManager
    {
        public ConnectorSet Connectors { get; } = new ConnectorSet();
    }
}
