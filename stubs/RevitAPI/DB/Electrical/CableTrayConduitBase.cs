// Stand-in for Revit's API: CableTrayConduitBase, the base of cable trays and conduits.
namespace Autodesk.Revit.DB.Electrical
{
    public class CableTrayConduitBase : Element
    {
        public ConnectorManager ConnectorManager { get; } = new ConnectorManager();
    }
}
