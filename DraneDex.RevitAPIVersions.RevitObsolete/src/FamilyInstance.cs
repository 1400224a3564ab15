/*
 * Reads the electrical systems of a family instance's MEP model, either all of them or only the
 * assigned ones. Each set is returned as a typed sequence that is never null.
 */
namespace DraneDex.RevitAPIVersions.RevitObsolete
{
    using System.Collections.Generic;
    using System.Linq;
    using Autodesk.Revit.DB;
    using Autodesk.Revit.DB.Electrical;

    public class FamilyInstance
    {
        public static IEnumerable<Autodesk.Revit.DB.Electrical.ElectricalSystem> GetElectricalSystems(Autodesk.Revit.DB.FamilyInstance familyInstance)
        {
            // The null-conditional chain yields null when the instance is null or has no MEP
            // model, so such inputs fall through to the empty list below.
            ElectricalSystemSet electricalSystems = familyInstance?.MEPModel?.ElectricalSystems;
            // OfType is deferred, so the set is only walked when the result is enumerated.
            IEnumerable<Autodesk.Revit.DB.Electrical.ElectricalSystem> electricalSystemsAsEnumerable = electricalSystems?.OfType<Autodesk.Revit.DB.Electrical.ElectricalSystem>();
            return electricalSystemsAsEnumerable ?? new List<Autodesk.Revit.DB.Electrical.ElectricalSystem>();
        }

        public static IEnumerable<Autodesk.Revit.DB.Electrical.ElectricalSystem> GetAssignedElectricalSystems(Autodesk.Revit.DB.FamilyInstance familyInstance)
        {
            ElectricalSystemSet electricalSystems = familyInstance?.MEPModel?.AssignedElectricalSystems;
            IEnumerable<Autodesk.Revit.DB.Electrical.ElectricalSystem> electricalSystemsAsEnumerable = electricalSystems?.OfType<Autodesk.Revit.DB.Electrical.ElectricalSystem>();
            return electricalSystemsAsEnumerable ?? new List<Autodesk.Revit.DB.Electrical.ElectricalSystem>();
        }
    }
}
