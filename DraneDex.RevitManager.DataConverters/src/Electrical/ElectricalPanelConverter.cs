/*
 * Turns the family instance that owns a Revit connector into a model electrical panel and
 * registers it in ElectricalData. Equipment whose MEP model is electrical equipment, and whose
 * first electrical system and connector are both power circuits, becomes either a transformer or a
 * single- or three-phase power panel, depending on its family part type. Any other equipment
 * becomes a generic panel built from its category and system type. Shared parameters, power
 * impedances, devices and casings are then read onto the panel. Registration comes last, so
 * lookups made during conversion still see any panel stored earlier under the same Id.
 */
namespace DraneDex.RevitManager.DataConverters.Electrical
{
    using Autodesk.Revit.DB;
    using Autodesk.Revit.DB.Electrical;

    using DraneDex.Controllers;
    using DraneDex.Controllers.Cabinets;
    using DraneDex.Helpers.Revit;
    using DraneDex.Helpers.Revit.ElementConverters;
    using DraneDex.Helpers.Revit.SharedParameters;
    using DraneDex.Model.Elements.Electrical;
    using DraneDex.Model.Elements.Geometry;
    using DraneDex.Model.Interfaces.Electrical;
    using DraneDex.Model.Interfaces.Electrical.Enums;
    using DraneDex.Model.Interfaces.Geometry;
    using DraneDex.Resources.Common.Revit;
    using DraneDex.ServicePrograms.Logger;

    using global::RevitAPIVersions.Resolver;

    using System;
    using System.Linq;

    internal class ElectricalPanelConverter
    {
        /// <summary>
        /// Used in GetPowerElectricalPanel to turn a line-to-line voltage into line-to-ground.
        /// </summary>
        private const double Sqrt3 = 1.732050807569;

        /// <summary>
        /// The connector's owner must be a FamilyInstance; any other owner makes the cast throw
        /// InvalidCastException. Electrical element parameters are copied after the panel is fully
        /// built, and the panel is added to ElectricalData only at the end.
        /// </summary>
        internal static IElectricalPanel Create(Connector connector)
        {
            var baseEquipment = (FamilyInstance)connector.Owner;
            var electricalPanel = CreateElectricalPanel(baseEquipment, connector);
            ElectricalConverter.SetElectricalElementParameter(baseEquipment, electricalPanel);
            ElectricalData.AddElectricalPanel(electricalPanel);
            return electricalPanel;
        }

        private static IElectricalPanel CreateElectricalPanel(FamilyInstance baseEquipment, Connector connector)
        {
            // Converts the Revit enum by its underlying value; only the generic-panel branch uses
            // the result.
            var electricalSystemType = (SytaDorElectricalSystemType)connector.ElectricalSystemType;
            var point = PointConverter.CreatePoint(connector.Origin);

            IElectricalPanel? electricalPanel;
            // The empty property pattern also rules out a null MEPModel. If the resolver returns
            // no systems, FirstOrDefault yields null and the second test fails.
            if (baseEquipment.MEPModel is ElectricalEquipment
                {
                } electricalEquipment
             && RevitVersionResolver.GetElectricalSystems(baseEquipment).FirstOrDefault()?.SystemType
                is ElectricalSystemType.PowerCircuit
             && connector.ElectricalSystemType is ElectricalSystemType.PowerCircuit)
            {
                // The family's part-type parameter is read as an integer and cast to PartType; a
                // transformer part type selects the two-voltage transformer path.
                var partType = (PartType)baseEquipment.Symbol.Family
                    .get_Parameter(BuiltInParameter.FAMILY_CONTENT_PART_TYPE).AsInteger();

                var distributionSystem = electricalEquipment.DistributionSystem;
                electricalPanel = partType is PartType.Transformer
                    ? GetElectricalTransformer(baseEquipment, point, distributionSystem)
                    : GetPowerElectricalPanel(baseEquipment, point, distributionSystem);

                // Stores the distribution system's name, which is null when the equipment has no
                // distribution system.
                electricalPanel.PowerElectricalPanel.DistributionSystemAsString = distributionSystem?.Name;
            }
            else
            {
                // Non-power equipment gets no voltage or phase and is classified only by category
                // and connector system type.
                var sytaDorBuiltInCategory = ElectricalElementConverter.GetSytaDorBuiltInCategory(baseEquipment, connector);
                electricalPanel = ElectricalElementCreator.CreateElectricalPanel(
                    baseEquipment.Id.IntegerValue,
                    baseEquipment.Name,
                    point,
                    sytaDorBuiltInCategory,
                    electricalSystemType);
            }

            // Reaching this point with null means a creator returned no panel; it is reported as a
            // NullReferenceException carrying the variable name.
            if (electricalPanel is null)
            {
                throw new NullReferenceException(nameof(electricalPanel));
            }

            // SetParameters runs before SetCasings, so device assignment and the Id write-back
            // happen even if casing lookup later fails and is logged.
            SetParameters(baseEquipment, electricalPanel);
            SetCasings(baseEquipment, electricalPanel);

            return electricalPanel;
        }

        /// <summary>
        /// The primary voltage comes from the equipment's own DistributionSystem. The secondary
        /// voltage comes from the instance's RBS_ELEC_DISTRIBUTION_SYSTEM parameter. Both are
        /// converted from internal units to volts.
        /// </summary>
        private static IElectricalPanel GetElectricalTransformer(
            FamilyInstance baseEquipment,
            IPoint point,
            DistributionSysType primaryDistributionSystem)
        {
            var id = baseEquipment.Id.IntegerValue;
            var name = baseEquipment.Name;

            // A null primary system yields 0 through the extension rather than throwing.
            var primaryVoltageLineToGround = primaryDistributionSystem.GetInternalVoltageLineToGround();
            var primaryVoltageValue = RevitVersionResolver.ConvertFromInternalUnitsToVolts(primaryVoltageLineToGround);

            var document = baseEquipment.Document;
            // The instance must carry this parameter, since AsElementId is called on it without a
            // null check.
            var distributionSystemElementId = baseEquipment.get_Parameter(BuiltInParameter.RBS_ELEC_DISTRIBUTION_SYSTEM)
                .AsElementId();
            // Document.GetElement returns null for an id it cannot resolve, and the extension then
            // gives 0.
            var secondaryDistributionSystem = (DistributionSysType)document.GetElement(distributionSystemElementId);
            // Line-to-ground is preferred, as on the primary side; if only line-to-line is set it
            // is divided by the square root of 3, and with neither set the voltage is 0.
            var secondaryVoltageLineToGround = secondaryDistributionSystem.GetInternalVoltageLineToGround();

            var secondaryVoltageValue =
                RevitVersionResolver.ConvertFromInternalUnitsToVolts(secondaryVoltageLineToGround);
            var electricalTransformer = ElectricalElementCreator.CreateElectricalTransformer(
                id,
                name,
                point,
                primaryVoltageValue,
                secondaryVoltageValue);

            return electricalTransformer;
        }

        /// <summary>
        /// Requires a non-null distribution system, because ElectricalPhase is read from it
        /// directly.
        /// </summary>
        private static IElectricalPanel GetPowerElectricalPanel(
            FamilyInstance baseEquipment,
            IPoint point,
            DistributionSysType distributionSystem)
        {
            var id = baseEquipment.Id.IntegerValue;
            var name = baseEquipment.Name;

            var electricalPhase = distributionSystem.ElectricalPhase;

            // Uses the same fallback as GetInternalVoltageLineToGround but with the local
            // constant; for example, a line-to-line value of 400 alone gives 400 / 1.732050807569
            // ≈ 230.94.
            var voltage = distributionSystem.VoltageLineToGround
                ?.get_Parameter(BuiltInParameter.RBE_VOLTAGE_VALUE)?.AsDouble()
                ?? (distributionSystem.VoltageLineToLine?.get_Parameter(BuiltInParameter.RBE_VOLTAGE_VALUE)
                    ?.AsDouble()
                / Sqrt3) ?? 0;

            var voltageValue = RevitVersionResolver.ConvertFromInternalUnitsToVolts(voltage);

            IElectricalPanel electricalPanel;
            // Only single- and three-phase systems are handled; any other phase throws
            // ArgumentOutOfRangeException, whose message is the default one for that exception
            // type.
            switch (electricalPhase)
            {
                case ElectricalPhase.SinglePhase:
                    electricalPanel = ElectricalElementCreator.Create1phPowerPanel(
                        id,
                        name,
                        point,
                        voltageValue);
                    // Runs before Create registers this panel, so it reads whatever panel
                    // ElectricalData already holds under the same Id.
                    SetLoadClassification(electricalPanel);

                    break;
                case ElectricalPhase.ThreePhase:
                    electricalPanel = ElectricalElementCreator.Create3phPowerPanel(
                        id,
                        name,
                        point,
                        voltageValue);
                    SetLoadClassification(electricalPanel);

                    break;
                default:
                    throw new ArgumentOutOfRangeException(
                        nameof(electricalPhase),
                        electricalPhase,
                        new ArgumentOutOfRangeException().Message);
            }

            return electricalPanel;
        }

        /// <summary>
        /// Copies a load classification from a panel already stored under the same Id and marks it
        /// as set manually. This lets a classification held by an earlier registered panel carry
        /// over to the newly built one.
        /// </summary>
        private static void SetLoadClassification(IElectricalPanel electricalPanel)
        {
            var modelElectricalElement = ElectricalData.GetElectricalElement(electricalPanel.Id) as IElectricalPanel;
            // Leaves the new panel untouched when nothing is stored under the Id, the stored
            // element is not a panel, or it has no classification.
            if (modelElectricalElement?.PowerElectrical?.LoadClassification == null)
            {
                return;
            }

            electricalPanel.PowerElectrical.LoadClassification =
                modelElectricalElement.PowerElectrical.LoadClassification;
            electricalPanel.PowerElectrical.IsManualSetupLoadClassification = true;
        }

        private static void SetParameters(FamilyInstance baseEquipment, IElectricalPanel electricalPanel)
        {
            // Defaults to 0 when the shared parameter is missing.
            electricalPanel.CableReserve = baseEquipment
                .get_Parameter(SytaDorSharedParameters.Cable_Length_Reserve.Guid)?.AsDouble() ?? 0;

            electricalPanel.SchemeNotes = baseEquipment
                .get_Parameter(SytaDorSharedParameters.Scheme_Notes.Guid)?.AsString();

            // True only when the type's function code equals the power-panel code; a missing
            // parameter gives null and so false.
            electricalPanel.SytaDorObject = baseEquipment.Symbol
                .get_Parameter(SytaDorSharedParameters.Code_Function.Guid)?.AsString()
             == CodeFunction.SYTADOR_PowerPanel;

            // Impedances are read only for power panels; other panels keep their defaults.
            if (electricalPanel.IsPower)
            {
                SetPowerParameters(baseEquipment, electricalPanel);
            }

            SetDevices(baseEquipment, electricalPanel);

            // Writes the element's own integer Id into the shared Id parameter when it exists.
            // Setting a parameter needs an open transaction on the document.
            baseEquipment.get_Parameter(SytaDorSharedParameters.Id.Guid)?.Set(baseEquipment.Id.IntegerValue);
        }

        private static void SetPowerParameters(FamilyInstance baseEquipment, IElectricalPanel electricalPanel)
        {
            var resistanceReactance = electricalPanel.PowerElectrical.ResistanceReactance;

            // Each impedance is read as a double, defaulting to 0 when the parameter is missing,
            // and converted from internal units to ohm-meters.
            resistanceReactance.InternalR1 = RevitVersionResolver.ConvertFromInternalUnitsToOhmMeters(
                baseEquipment.get_Parameter(SytaDorSharedParameters.R_Resistance.Guid)?.AsDouble() ?? 0);
            resistanceReactance.InternalX1 = RevitVersionResolver.ConvertFromInternalUnitsToOhmMeters(
                baseEquipment.get_Parameter(SytaDorSharedParameters.X_Reactance.Guid)?.AsDouble() ?? 0);
            resistanceReactance.InternalR0 = RevitVersionResolver.ConvertFromInternalUnitsToOhmMeters(
                baseEquipment.get_Parameter(SytaDorSharedParameters.R0_Resistance_ZeroSequence.Guid)?.AsDouble() ?? 0);
            resistanceReactance.InternalX0 = RevitVersionResolver.ConvertFromInternalUnitsToOhmMeters(
                baseEquipment.get_Parameter(SytaDorSharedParameters.X0_Reactance_ZeroSequence.Guid)?.AsDouble() ?? 0);

            // The zero-sequence fallback below applies only to the ElectricalPanel type; other
            // power types keep zero-sequence values of 0.
            if (electricalPanel.ElectricalType != ElectricalType.ElectricalPanel)
            {
                return;
            }

            // Values below 1e-20, including 0 and negatives, count as unset and take the
            // positive-sequence value; for example, R0 = 0 and R1 = 0.05 gives R0 = 0.05.
            if (resistanceReactance.InternalR0 < 1e-20)
            {
                resistanceReactance.InternalR0 = resistanceReactance.InternalR1;
            }

            if (resistanceReactance.InternalX0 < 1e-20)
            {
                resistanceReactance.InternalX0 = resistanceReactance.InternalX1;
            }
        }

        private static void SetDevices(FamilyInstance baseEquipment, IElectricalPanel electricalPanel)
        {
            // With no devices manager, device assignment is skipped entirely.
            if (SytaDorController.DevicesManager is null)
            {
                return;
            }

            // A missing parameter passes an empty string instead of null.
            var sIdDevices = baseEquipment.get_Parameter(SytaDorSharedParameters.Ids_Devices.Guid)
                ?.AsString() ?? string.Empty;
            SytaDorController.DevicesManager.SetDevicesFromString(electricalPanel, sIdDevices);
        }

        /// <summary>
        /// Finds sub-components whose type function code marks them as panel casings. With exactly
        /// one casing, the part number is read from the panel instance itself rather than from the
        /// child. With several, each child adds its own cabinet, and with none, nothing is added.
        /// Any exception is logged and swallowed, so the panel is still returned.
        /// </summary>
        private static void SetCasings(FamilyInstance baseEquipment, IElectricalPanel electricalPanel)
        {
            try
            {
                var document = baseEquipment.Document;
                var subComponentIds = baseEquipment.GetSubComponentIds();

                var childElements = subComponentIds.Select(n => document.GetElement(n))
                    .OfType<FamilyInstance>()
                    .Where(n => Equals(
                               n.Symbol.get_Parameter(SytaDorSharedParameters.Code_Function.Guid)?.AsString(),
                               CodeFunction.SYTADOR_PanelCasing)).ToList();

                if (childElements.Count == 1)
                {
                    AddCasing(baseEquipment, electricalPanel);
                }
                else
                {
                    childElements.ForEach(n => AddCasing(n, electricalPanel));
                }
            }
            catch (Exception exception)
            {
                Logger.Error(exception);
            }
        }

        private static void AddCasing(FamilyInstance familyInstance, IElectricalPanel electricalPanel)
        {
            // The part number is null when the parameter is missing and is passed on unchanged.
            var partNr = familyInstance.get_Parameter(SytaDorSharedParameters.Identity_PartNumber.Guid)
                ?.AsString();
            CabinetManager.AddCabinetByPartNr(electricalPanel, partNr);
        }
    }
}
