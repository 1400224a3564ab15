/*
 * Static helpers that read a family instance's electrical systems through its MEP model, one for
 * all of its systems and one for those assigned to it.
 */
using Autodesk.Revit.DB.Electrical;
using System.Collections.Generic;

namespace DraneDex.RevitAPIVersions.RevitRelevant
{
    public class FamilyInstance
    {
        public static IEnumerable<Autodesk.Revit.DB.Electrical.ElectricalSystem> GetElectricalSystems(Autodesk.Revit.DB.FamilyInstance familyInstance)
        {
            // The null-conditional operator makes this return null, not an empty set, when
            // MEPModel is null.
            return familyInstance.MEPModel?.GetElectricalSystems();
        }

        public static IEnumerable<Autodesk.Revit.DB.Electrical.ElectricalSystem> GetAssignedElectricalSystems(Autodesk.Revit.DB.FamilyInstance familyInstance)
        {
            return familyInstance.MEPModel?.GetAssignedElectricalSystems();
        }
    }
}
