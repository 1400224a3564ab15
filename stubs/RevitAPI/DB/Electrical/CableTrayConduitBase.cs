// Stand-in for Revit's API: CableTrayConduitBase, the base of cable trays and conduits.
namespace Autodesk.Revit.DB.Electrical
{
    public class CableTrayConduitBase : Element
    {
        public ConnectorManager ConnectorManager { get; } = new ConnectorManager();

        // The size of the tray's cross-section (MEPCurve.Width and Height in Revit).
        public double Width { get; set; }

        public double Height { get; set; }
    }
}
