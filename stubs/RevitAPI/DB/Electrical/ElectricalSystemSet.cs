// Stand-in for Revit's API: ElectricalSystemSet.
namespace Autodesk.Revit.DB.Electrical
{
    public class ElectricalSystemSet : APIObjectSet<ElectricalSystem>
    {
    }
}
