/*
 * Creates a Revit electrical system of the given type from a connector by passing both straight to
 * Revit's own ElectricalSystem.Create.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;

namespace DraneDex.RevitAPIVersions.RevitRelevant
{
    public class ElectricalSystem
    {
        public static Autodesk.Revit.DB.Electrical.ElectricalSystem Create(Connector connector, ElectricalSystemType electricalSystemType)
        {
            return Autodesk.Revit.DB.Electrical.ElectricalSystem.Create(connector, electricalSystemType);
        }
    }
}
