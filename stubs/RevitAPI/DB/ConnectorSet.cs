// Stand-in for Revit's API: ConnectorSet.
namespace Autodesk.Revit.DB
{
    public class ConnectorSet : APIObjectSet<Connector>
    {
    }
}
