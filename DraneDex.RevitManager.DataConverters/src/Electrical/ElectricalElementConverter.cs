/*
 * Turns a Revit connector and the family instance that owns it into the program's electrical
 * element model, registers that element in ElectricalData and fills in its level, room, service
 * type, cable reserve and, for power connectors, power data. Create drives the flow:
 * CreateElectricalElement builds the element through ElectricalConnectorConverter and
 * ElectricalElementCreator and, for power connectors, sets power data; SetParameters then runs;
 * only then is the element registered. Because SetParameters runs after the power step, a
 * non-empty service type shared parameter overrides the service type taken from the load
 * classification. Failures are logged and return null.
 */
using Autodesk.Revit.DB;
using DraneDex.Controllers;
using DraneDex.Controllers.Locker;
using DraneDex.Helpers.Revit.SharedParameters;
using DraneDex.Model.Elements.Electrical;
using DraneDex.Model.Elements.Geometry;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Electrical.Enums;
using DraneDex.RevitData.Building;
using DraneDex.RevitData.Helpers;
using DraneDex.ServicePrograms.Logger;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DraneDex.RevitManager.DataConverters.Electrical
{
    internal class ElectricalElementConverter
    {
        /// <summary>
        /// Maps Revit categories to the program's categories. Any category not listed resolves to
        /// UndefinedCategory; electrical equipment with a power connector is refined by pole count
        /// before this map is consulted.
        /// </summary>
        private static readonly Dictionary<BuiltInCategory, SytaDorBuiltInCategory> ZensaRixBuiltInCategorirs = new Dictionary<BuiltInCategory, SytaDorBuiltInCategory>()
        {
            { BuiltInCategory.OST_FireAlarmDevices, SytaDorBuiltInCategory.FireAlarmDevices },
            { BuiltInCategory.OST_ElectricalFixtures, SytaDorBuiltInCategory.ElectricalFixtures },
            { BuiltInCategory.OST_ElectricalEquipment, SytaDorBuiltInCategory.ElectricalEquipment },
            { BuiltInCategory.OST_CommunicationDevices, SytaDorBuiltInCategory.CommunicationDevices },
            { BuiltInCategory.OST_SecurityDevices, SytaDorBuiltInCategory.SecurityDevices },
            { BuiltInCategory.OST_NurseCallDevices, SytaDorBuiltInCategory.NurseCallDevices },
            { BuiltInCategory.OST_DataDevices, SytaDorBuiltInCategory.DataDevices },
            { BuiltInCategory.OST_TelephoneDevices, SytaDorBuiltInCategory.TelephoneDevices },
            { BuiltInCategory.OST_LightingFixtures, SytaDorBuiltInCategory.LightingFixtures },
            { BuiltInCategory.OST_LightingDevices, SytaDorBuiltInCategory.LightingDevices },
            { BuiltInCategory.OST_MechanicalEquipment, SytaDorBuiltInCategory.MechanicalEquipment },
        };
        /// <summary>
        /// If the owner is not a FamilyInstance the cast throws and null is returned. If
        /// CreateElectricalElement returns null, SetParameters throws when it assigns CableReserve,
        /// which also lands in this catch, so nothing is added to ElectricalData.
        /// </summary>
        internal static IElectricalElement Create(Autodesk.Revit.DB.Connector connector)
        {
            try
            {
                Autodesk.Revit.DB.FamilyInstance familyInstance = (Autodesk.Revit.DB.FamilyInstance)connector.Owner;
                var electricalElement = CreateElectricalElement(familyInstance, connector);
                SetParameters(familyInstance, electricalElement);
                // Registration happens only after every parameter has been set.
                ElectricalData.AddElectricalElement(electricalElement);
                return electricalElement;
            }
            catch (Exception exception)
            {
                DraneDex.ServicePrograms.Logger.Logger.Error(exception);
                return default;
            }
        }

        /// <summary>
        /// Any exception inside, including one from the power parameter steps, is logged and yields
        /// null instead of a partly built element.
        /// </summary>
        private static IElectricalElement CreateElectricalElement(Autodesk.Revit.DB.FamilyInstance familyInstance, Autodesk.Revit.DB.Connector connector)
        {
            try
            {
                var electricalConnector = ElectricalConnectorConverter.GetElectricalConnector(familyInstance, connector);
                // The category depends on the converted connector, because equipment categories
                // are split by pole count.
                var builtInCategory = GetSytaDorBuiltInCategory(familyInstance, electricalConnector);
                var elementId = familyInstance.Id.IntegerValue;
                var name = familyInstance.Name;
                var connectorPoint = electricalConnector.Point;
                if (electricalConnector is ElectricalPowerConnector powerConnector)
                {
                    // The pole count is cast straight to PhasesNumber, so the enum's underlying
                    // values decide the phase count; the load steps act only on One, Two and
                    // Three.
                    var phasesNumber = powerConnector.NumberOfPoles;
                    var powerElectricalElement = ElectricalElementCreator.CreatePowerElectricalElement(
                        elementId, name, connectorPoint, (PhasesNumber)phasesNumber, builtInCategory);
                    SetPowerParameters(powerElectricalElement, powerConnector);
                    return powerElectricalElement;
                }
                // Connectors that are not power connectors get UndefinedSystemType and no power
                // factor, loads or load classification.
                return ElectricalElementCreator.CreateElectricalElement(elementId, name, connectorPoint, builtInCategory, SytaDorElectricalSystemType.UndefinedSystemType);
            }
            catch (Exception exception)
            {
                DraneDex.ServicePrograms.Logger.Logger.Error(exception);
                return default;
            }
        }

        /// <summary>
        /// Overload for callers holding only the Revit connector: it converts the connector first,
        /// then uses the same rules as the overload below.
        /// </summary>
        public static SytaDorBuiltInCategory GetSytaDorBuiltInCategory(Autodesk.Revit.DB.FamilyInstance familyInstance, Autodesk.Revit.DB.Connector connector)
        {
            var electricalConnector = ElectricalConnectorConverter.GetElectricalConnector(familyInstance, connector);
            return GetSytaDorBuiltInCategory(familyInstance, electricalConnector);
        }
        public static SytaDorBuiltInCategory GetSytaDorBuiltInCategory(Autodesk.Revit.DB.FamilyInstance familyInstance, ElectricalConnector electricalConnector)
        {
            // The family's category id is read as a BuiltInCategory so it can be compared with the
            // map keys.
            var familyCategory = (BuiltInCategory)familyInstance.Symbol.Family.FamilyCategory.Id.IntegerValue;
            if (familyCategory == BuiltInCategory.OST_ElectricalEquipment
                && electricalConnector is ElectricalPowerConnector powerConnector)
            {
                // For example, 1 pole gives ElectricalEquipment1Phase, 3 poles give
                // ElectricalEquipment3Phases, and 2 poles fall back to plain ElectricalEquipment.
                switch (powerConnector.NumberOfPoles)
                {
                    case 1: return SytaDorBuiltInCategory.ElectricalEquipment1Phase;
                    case 3: return SytaDorBuiltInCategory.ElectricalEquipment3Phases;
                    default: return SytaDorBuiltInCategory.ElectricalEquipment;
                }
            }
            return ZensaRixBuiltInCategorirs.ContainsKey(familyCategory)
                ? ZensaRixBuiltInCategorirs[familyCategory]
                : SytaDorBuiltInCategory.UndefinedCategory;
        }

        /// <summary>
        /// While SetParametersLock is locked only the service type is set; otherwise power factor,
        /// apparent loads and load classification are all filled in.
        /// </summary>
        private static void SetPowerParameters(IElectricalElement electricalElement, ElectricalPowerConnector powerConnector)
        {
            if (SetParametersLock.Locked) SetServiceType(electricalElement, powerConnector);
            else SetPowerCircuitParameters(electricalElement, powerConnector);
        }

        internal static void SetParameters(Autodesk.Revit.DB.FamilyInstance familyInstance, IElectricalElement electricalElement)
        {
            // A null level makes the room lookup use InvalidElementId and skips room detection
            // entirely, leaving the room null.
            var levelElementId = LevelHelper.GetLevel(familyInstance);
            var roomsOfLevel = RevitBuildingElements.GetRoomsOfLevel(levelElementId?.Id ?? ElementId.InvalidElementId);
            var roomElementId = levelElementId is null ? null : RoomHelper.GetRoom(familyInstance, levelElementId, roomsOfLevel);
            // A missing or empty parameter keeps whatever ServiceType the element already has,
            // such as one set from its load classification.
            var serviceType = familyInstance.get_Parameter(SytaDorSharedParameters.ServiceType.Guid)?.AsString()
                ?? string.Empty;
            if (!string.IsNullOrEmpty(serviceType))
            {
                electricalElement.ServiceType = serviceType;
            }

            // A missing cable reserve parameter gives 0.
            electricalElement.CableReserve = familyInstance.get_Parameter(SytaDorSharedParameters.Cable_Length_Reserve.Guid)?.AsDouble() ?? 0;
            electricalElement.Name = familyInstance.Name;
            // -1 is passed when no level or room was found.
            electricalElement.Level = SytaDorController.BuildingData.GetLevel(levelElementId?.Id.IntegerValue ?? -1);
            electricalElement.Room = SytaDorController.BuildingData.GetRoom(roomElementId?.Id.IntegerValue ?? -1);
        }

        private static void SetPowerCircuitParameters(IElectricalElement electricalElement, ElectricalPowerConnector powerConnector)
        {
            // Elements without power data are left unchanged.
            if (!electricalElement.IsPower) return;
            electricalElement.PowerElectrical.ElementPowerFactor = powerConnector.PowerFactor;
            SetLoadApparent(electricalElement, powerConnector);
            SetElectricalDemandFactor(electricalElement, powerConnector);
        }

        /// <summary>
        /// A phase count other than One, Two or Three leaves the apparent loads untouched.
        /// </summary>
        private static void SetLoadApparent(IElectricalElement electricalElement, ElectricalPowerConnector electricalPowerConnector = default)
        {
            switch (electricalElement.PowerElectrical.PhasesNumber)
            {
                case PhasesNumber.One:
                    SetLoadApparentOnePhase(electricalElement, electricalPowerConnector);
                    break;
                case PhasesNumber.Two:
                    SetLoadApparentTwoPhases(electricalElement, electricalPowerConnector);
                    break;
                case PhasesNumber.Three:
                    SetLoadApparentThreePhases(electricalElement, electricalPowerConnector);
                    break;
            }
        }

        private static void SetLoadApparentOnePhase(IElectricalElement electricalElement, ElectricalPowerConnector electricalPowerConnector)
        {
            // Returns without change when the connector or its system type is null.
            if (electricalPowerConnector?.SystemType is not { } systemType) return;
            var powerElectrical = electricalElement.PowerElectrical;
            switch (systemType)
            {
                case SytaDorElectricalSystemType.PowerBalanced:
                    powerElectrical.ElementApparentLoad = electricalPowerConnector.LoadApparent;
                    break;
                case SytaDorElectricalSystemType.PowerUnBalanced:
                    powerElectrical.ElementApparentLoad = electricalPowerConnector.LoadApparent1;
                    break;
                case SytaDorElectricalSystemType.PowerCircuit:
                    var loadApparent = electricalPowerConnector.LoadApparent;
                    var loadApparent1 = electricalPowerConnector.LoadApparent1;
                    // PowerCircuit takes the larger of the two readings, e.g. LoadApparent 1200
                    // and LoadApparent1 1500 give 1500.
                    powerElectrical.ElementApparentLoad = Math.Max(loadApparent, loadApparent1);
                    break;
            }
        }

        private static void SetLoadApparentTwoPhases(IElectricalElement electricalElement, ElectricalPowerConnector electricalPowerConnector)
        {
            if (electricalPowerConnector?.SystemType is not { } systemType) return;
            var powerElectrical = electricalElement.PowerElectrical;
            var electricalThreePhases = powerElectrical.ThreePhases;
            switch (systemType)
            {
                case SytaDorElectricalSystemType.PowerBalanced:
                    // A balanced load is split evenly, e.g. LoadApparent 3000 gives 1500 on each
                    // of the two phases.
                    var load = electricalPowerConnector.LoadApparent / 2;
                    electricalThreePhases.ElementApparentLoad1 = load;
                    electricalThreePhases.ElementApparentLoad2 = load;
                    break;
                case SytaDorElectricalSystemType.PowerUnBalanced:
                // Unbalanced and circuit systems take each phase's own reading.
                case SytaDorElectricalSystemType.PowerCircuit:
                    electricalThreePhases.ElementApparentLoad1 = electricalPowerConnector.LoadApparent1;
                    electricalThreePhases.ElementApparentLoad2 = electricalPowerConnector.LoadApparent2;
                    break;
            }
        }

        private static void SetLoadApparentThreePhases(IElectricalElement electricalElement, ElectricalPowerConnector electricalPowerConnector)
        {
            if (electricalPowerConnector?.SystemType is not { } systemType) return;
            var powerElectrical = electricalElement.PowerElectrical;
            var electricalThreePhases = powerElectrical.ThreePhases;
            switch (systemType)
            {
                case SytaDorElectricalSystemType.PowerBalanced:
                    // A balanced load is split evenly, e.g. LoadApparent 3000 gives 1000 on each
                    // of the three phases.
                    var load = electricalPowerConnector.LoadApparent / 3;
                    electricalThreePhases.ElementApparentLoad1 = load;
                    electricalThreePhases.ElementApparentLoad2 = load;
                    electricalThreePhases.ElementApparentLoad3 = load;
                    break;
                case SytaDorElectricalSystemType.PowerUnBalanced:
                case SytaDorElectricalSystemType.PowerCircuit:
                    electricalThreePhases.ElementApparentLoad1 = electricalPowerConnector.LoadApparent1;
                    electricalThreePhases.ElementApparentLoad2 = electricalPowerConnector.LoadApparent2;
                    electricalThreePhases.ElementApparentLoad3 = electricalPowerConnector.LoadApparent3;
                    break;
            }
        }

        /// <summary>
        /// Finds the classification whose Id matches the connector's, falling back to the one with
        /// the lowest Id. An empty LoadClassifications list makes First throw, which
        /// CreateElectricalElement catches, so no element is created.
        /// </summary>
        private static void SetElectricalDemandFactor(IElectricalElement electricalElement, ElectricalPowerConnector electricalPowerConnector)
        {
            var classesOfLoad = ElectricalData.LoadClassifications;
            var loadClassification = classesOfLoad
               .FirstOrDefault(n => n.Id == electricalPowerConnector.IdLoadClassification)
                ?? classesOfLoad.OrderBy(n => n.Id).First();

            electricalElement.PowerElectrical.LoadClassification = loadClassification;
            if (loadClassification == null) return;
            // Overwrites any earlier service type, and sets null when the classification has no
            // settings.
            electricalElement.ServiceType = loadClassification.LoadClassificationSettings?.ServiceType;
            // The classification keeps a reference to the element; calling this twice for the same
            // element adds it twice.
            loadClassification.ElectricalElements.Add(electricalElement);
        }

        /// <summary>
        /// Runs while the lock is held and uses the same lookup and fallback as
        /// SetElectricalDemandFactor. It neither stores the classification on the element nor adds
        /// the element to the classification.
        /// </summary>
        private static void SetServiceType(IElectricalElement electricalElement, ElectricalPowerConnector electricalPowerConnector)
        {
            var loadClassification =
                ElectricalData.LoadClassifications.FirstOrDefault(n => n.Id == electricalPowerConnector.IdLoadClassification)
                ?? ElectricalData.LoadClassifications.OrderBy(n => n.Id).First();

            // Only a null classification is guarded here; unlike SetElectricalDemandFactor, null
            // settings are not.
            electricalElement.ServiceType = loadClassification?.LoadClassificationSettings.ServiceType;
        }
    }
}
