// Stand-in for Revit's API: ElectricalPhase, the phases of a distribution system.
namespace Autodesk.Revit.DB.Electrical
{
    public enum ElectricalPhase
    {
        SinglePhase = 0,
        ThreePhase = 1
    }
}
