// Stand-in for Revit's API: CircuitType, the kind of an electrical circuit.
namespace Autodesk.Revit.DB.Electrical
{
    public enum CircuitType
    {
        Circuit,
        Spare,
        Space
    }
}
