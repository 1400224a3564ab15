using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;
using DraneDex.Model.Interfaces.Electrical.Enums;
using RevitAPIVersions.Resolver;

namespace DraneDex.Helpers.Revit.Electrical
{
    /// <summary>
    /// Circuits around an instance: its parent circuits feed it, its child circuits are fed by it
    /// (it is their base equipment). UndefinedSystemType stands for every system type.
    /// </summary>
    public static class ElectricalSystemHelper
    {
        public static IEnumerable<FamilyInstance> GetAllBaseEquipments(Document document) =>
            ElementCollector.GetElectricalSystems(document, true)
                .Select(n => n.BaseEquipment).Where(n => n != null)
                .GroupBy(n => n.Id).Select(n => n.First());

        public static IEnumerable<ElectricalSystem> GetParentElectricalCircuits(this FamilyInstance familyInstance, ElectricalSystemType systemType) =>
            (familyInstance.GetElectricalSystems() ?? Enumerable.Empty<ElectricalSystem>())
                .Where(n => n.BaseEquipment?.Id != familyInstance.Id && IsOfType(n, systemType));

        public static IEnumerable<ElectricalSystem> GetChildElectricalCircuits(this FamilyInstance familyInstance, ElectricalSystemType systemType) =>
            (RevitVersionResolver.GetAssignedElectricalSystems(familyInstance) ?? Enumerable.Empty<ElectricalSystem>())
                .Where(n => IsOfType(n, systemType));

        /// <summary>
        /// The child circuits, then recursively those of every instance on them.
        /// </summary>
        public static IEnumerable<ElectricalSystem> GetAllChildElectricalCircuits(FamilyInstance familyInstance, ElectricalSystemType systemType)
        {
            foreach (var electricalSystem in familyInstance.GetChildElectricalCircuits(systemType).ToList())
            {
                yield return electricalSystem;
                foreach (var element in electricalSystem.Elements.OfType<FamilyInstance>().Where(n => n.Id != familyInstance.Id))
                    foreach (var childElectricalSystem in GetAllChildElectricalCircuits(element, systemType))
                        yield return childElectricalSystem;
            }
        }

        public static SytaDorElectricalSystemType ToSytaDorElectricalSystemType(this ElectricalSystemType electricalSystemType) =>
            (SytaDorElectricalSystemType)electricalSystemType;

        private static bool IsOfType(ElectricalSystem electricalSystem, ElectricalSystemType systemType) =>
            systemType == ElectricalSystemType.UndefinedSystemType || electricalSystem.SystemType == systemType;
    }
}
