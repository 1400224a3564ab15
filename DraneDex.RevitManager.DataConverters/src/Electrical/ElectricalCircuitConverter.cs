/*
 * Builds the program's electrical circuit model from Revit electrical systems and registers each
 * result in ElectricalData. Three entry points feed the same path: a batch over initial data, a
 * chain traced around a selected family instance, and a single system. The two list-based entry
 * points fill a static map of base-equipment ids per system type before converting and clear it
 * afterwards. CreateElectricalCircuit splits power systems from other system types, then either
 * reads full parameters and member elements or only spare-circuit data. Reading can also write: an
 * existing but empty shared parameter is filled with its default inside a transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;
using DraneDex.Controllers;
using DraneDex.Controllers.Locker;
using DraneDex.Helpers.Revit.Electrical;
using DraneDex.Helpers.Revit.SharedParameters;
using DraneDex.Model.Elements.Electrical;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Electrical.Enums;
using DraneDex.RevitManager.DataConverters.Electrical.Builders;
using DraneDex.RevitData;
using DraneDex.Views.ProgressBar;
using RevitAPIVersions.Resolver;
using CircuitType = DraneDex.Model.Interfaces.Electrical.Enums.CircuitType;

namespace DraneDex.RevitManager.DataConverters.Electrical;

/// <summary>
///     Represents a converter for electrical circuits.
/// </summary>
internal class ElectricalCircuitConverter
{
    #region Private Fields

    #region Visibility: Private, Scope: Static, ReadWrite:ReadWrite

    /// <summary>
    /// Maps each system type to the integer ids of equipment that feeds circuits of that type. It
    /// is filled only while a list-based Convert runs and is null otherwise. AddElementsToCircuit
    /// uses it to keep such equipment out of a circuit's member list.
    /// </summary>
    private static IDictionary<ElectricalSystemType, List<int>> _baseEquipmentIds;

    #endregion
    #endregion
    #region Internal Methods

    #region Visibility: Internal, Scope: Static, ReadWrite:ReadOnly

    /// <summary>
    ///     Converts electrical system types to electrical circuits.
    /// </summary>
    /// <param name="initialData">The electrical initial data.</param>
    internal static void Convert(ElectricalInitialData initialData, bool traceNetwork = false)
    {
        var systemTypeBaseEquipments = initialData.SystemTypeBaseEquipments;
        // Ids are stored as IntegerValue so they can be compared directly with connector owners'
        // ids in AddElementsToCircuit.
        _baseEquipmentIds = systemTypeBaseEquipments.ToDictionary(n => n.Key,
                                            n => n.Value.Select(f => f.Id.IntegerValue)
                                                  .ToList());
        var electricalSystems = initialData.ElectricalSystems;
        // The lock stays held across the whole loop and the finally block, and is released before
        // the device report below.
        using (_ = new PhaseLock())
        {
            try
            {
                // The bar is sized to the full system count, and NextStep3 runs before the null
                // check, so skipped systems still advance it.
                ProgressBarController.ShowProgressBar3(electricalSystems.Count);
                foreach (var electricalSystem in electricalSystems)
                {
                    ProgressBarController.NextStep3($"{electricalSystem.PanelName} - {electricalSystem.CircuitNumber}");
                    var electricalCircuit = CreateElectricalCircuit(electricalSystem, traceNetwork: traceNetwork);
                    // A null result means the system has no base equipment; such systems are not
                    // registered.
                    if (electricalCircuit is null) continue;
                    ElectricalData.AddElectricalCircuit(electricalCircuit);
                }
            }
            finally
            {
                // Running in finally hides the bar even when a conversion throws partway through
                // the list.
                ProgressBarController.HideProgressBar3();
                // Clearing the map here keeps later single-circuit calls from filtering against stale ids
                // from this batch. It is cleared inside the lock, before the device report.
                _baseEquipmentIds = null;
            }
        }
        // Show product models, which were not found in the database.
        SytaDorController.DevicesManager.ShowNonDatabaseProductModels();
    }

    /// <summary>
    ///     Converts electrical system types to electrical circuits.
    /// </summary>
    /// <param name="selectedFamilyInstance">The selected family instance.</param>
    internal static void Convert(FamilyInstance selectedFamilyInstance)
    {
        using (_ = new PhaseLock())
        {
            var electricalSystems = new List<ElectricalSystem>();
            // Walks upward from the selection, taking only the first parent circuit at each step
            // and then the parent of that circuit's base equipment. For example, a fixture fed by
            // circuit A from panel P1, with P1 fed by circuit B from P2 and P2 having no parent,
            // gives the list [A, B]. The loop ends when no parent circuit is returned.
            var elSystem = ElectricalSystemHelper.GetParentElectricalCircuits(selectedFamilyInstance, ElectricalSystemType.UndefinedSystemType)
                                                 .FirstOrDefault();
            while (elSystem is not null)
            {
                electricalSystems.Add(elSystem);
                elSystem = ElectricalSystemHelper.GetParentElectricalCircuits(elSystem.BaseEquipment, ElectricalSystemType.UndefinedSystemType)
                                                 .FirstOrDefault();
            }
            // Circuits downstream of the selection are appended after the upstream chain, so the
            // upstream circuits are converted first.
            electricalSystems.AddRange(ElectricalSystemHelper.GetAllChildElectricalCircuits(selectedFamilyInstance, ElectricalSystemType.UndefinedSystemType));

            // The id map is built from this collected subset rather than from the whole model, so
            // filtering reflects only the circuits converted here.
            var systemTypeBaseEquipments = ElectricalInitialData.GetSystemTypeBaseEquipments(electricalSystems);
            _baseEquipmentIds = systemTypeBaseEquipments.ToDictionary(n => n.Key,
                                                n => n.Value.Select(f => f.Id.IntegerValue)
                                                      .ToList());
            try
            {
                ProgressBarController.ShowProgressBar3(electricalSystems.Count);
                foreach (var electricalSystem in electricalSystems)
                {
                    ProgressBarController.NextStep3($"{electricalSystem.PanelName} - {electricalSystem.CircuitNumber}");
                    // traceNetwork is fixed to false, so the base-equipment filter from the map
                    // always applies here.
                    var electricalCircuit = CreateElectricalCircuit(electricalSystem, traceNetwork: false);
                    if (electricalCircuit is null) continue;
                    ElectricalData.AddElectricalCircuit(electricalCircuit);
                }
            }
            finally
            {
                ProgressBarController.HideProgressBar3();
                _baseEquipmentIds = null;
            }
        }
        // Show product models, which were not found in the database.
        SytaDorController.DevicesManager.ShowNonDatabaseProductModels();
    }

    /// <summary>
    ///     Converts an electrical system to an electrical circuit.
    /// </summary>
    /// <param name="electricalSystem">The electrical system.</param>
    /// <param name="phasesNumber">The phases number.</param>
    /// <returns>The converted electrical circuit.</returns>
    internal static IElectricalCircuit Convert(ElectricalSystem electricalSystem, PhasesNumber phasesNumber = PhasesNumber.Undefined)
    {
        // No id map is built on this path, so _baseEquipmentIds is normally null.
        // AddElementsToCircuit then excludes only the circuit's own base equipment. Unlike the
        // other overloads, the device report runs inside the lock.
        using (_ = new PhaseLock())
        {
            // phasesNumber is passed through; Undefined lets CreateElectricalCircuit take the
            // phase count from the system's pole count.
            var electricalCircuit = CreateElectricalCircuit(electricalSystem, phasesNumber);
            if (electricalCircuit is not null) ElectricalData.AddElectricalCircuit(electricalCircuit);
            SytaDorController.DevicesManager.ShowNonDatabaseProductModels();
            return electricalCircuit;
        }
    }

    #endregion
    #region Visibility: Private, Scope: Static, ReadWrite:ReadOnly

    private static IElectricalCircuit CreateElectricalCircuit(ElectricalSystem electricalSystem,
                                                               PhasesNumber     phasesNumber  = PhasesNumber.Undefined,
                                                               bool             traceNetwork  = false)
    {
        // The base equipment is the element the circuit is fed from; without it no circuit is
        // created and callers skip the system.
        var modelElement = electricalSystem.BaseEquipment;
        if (modelElement is null) return null;
        IElectricalCircuit electricalCircuit;

        var elSystemType = electricalSystem.SystemType;
        var isPower      = elSystemType == ElectricalSystemType.PowerCircuit;
        if (isPower)
        {
            // The pole count is cast directly, so the PhasesNumber member with the same integer
            // value is chosen. For example, 3 poles gives (PhasesNumber)3.
            if (phasesNumber == PhasesNumber.Undefined) phasesNumber = (PhasesNumber)electricalSystem.PolesNumber;

            // For a power circuit the base equipment's MEPModel is cast to ElectricalEquipment,
            // which provides the distribution-system fallback voltage.
            var electricalEquipment = (ElectricalEquipment)modelElement.MEPModel;
            var partType            = (PartType)modelElement.Symbol.Family.get_Parameter(BuiltInParameter.FAMILY_CONTENT_PART_TYPE).AsInteger();
            double defaultVoltageLineToGround;
            // A transformer takes its voltage from its secondary distribution system. If that
            // parameter is missing, its id is invalid, or the system has no line-to-ground
            // voltage, the null chain falls through to the equipment's own distribution system.
            if (partType == PartType.Transformer)
            {
                var elId       = modelElement.get_Parameter(BuiltInParameter.RBS_ELEC_SECONDARY_DIST_SYS)?.AsElementId() ?? ElementId.InvalidElementId;
                var distSysType= elId != ElementId.InvalidElementId
                                     ? (DistributionSysType)electricalSystem.Document.GetElement(elId)
                                     : null;
                defaultVoltageLineToGround = distSysType?.VoltageLineToGround?.get_Parameter(BuiltInParameter.RBS_VOLTAGE_VALUE).AsDouble()
                                             ?? electricalEquipment.DistributionSystem.GetInternalVoltageLineToGround();
            }
            else
                defaultVoltageLineToGround = electricalEquipment.DistributionSystem.GetInternalVoltageLineToGround();

            // Revit stores the voltage in internal units; the model keeps volts.
            var defaultVoltage  = defaultVoltageLineToGround.ConvertFromInternalUnitsToVolts();
            // The Revit circuit type is cast by its numeric value into the model's CircuitType
            // enum.
            var circuitType     = (CircuitType)electricalSystem.CircuitType;
            electricalCircuit = ElectricalElementCreator.CreatePowerElectricalCircuit(electricalSystem.Id.IntegerValue, phasesNumber, defaultVoltage, circuitType);
        }
        else
        {
            // Non-power system types are cast by numeric value into the model's system-type enum
            // and carry no voltage or phase data.
            var circuitType = (SytaDorElectricalSystemType)elSystemType;
            electricalCircuit = ElectricalElementCreator.CreateElectricalCircuit(circuitType, electricalSystem.Id.IntegerValue);
        }

        // Only CircuitType.Circuit gets full parameters and member elements. Every other circuit
        // type receives only numbering and spare-controller data, and no elements are attached.
        if (electricalCircuit.CircuitType == CircuitType.Circuit)
        {
            SetParameters(electricalSystem, electricalCircuit);
            AddElementsToCircuit(electricalSystem, electricalCircuit, traceNetwork);
        }
        else
            SetSpareParameters(electricalSystem, electricalCircuit);

        return electricalCircuit;
    }

    /// <summary>
    /// Copies cable and naming data shared by power and low-voltage circuits. Missing length and
    /// diameter parameters read as 0, and missing text parameters as null. Lengths and diameter are
    /// converted to millimetres.
    /// </summary>
    private static void SetParameters(ElectricalSystem electricalSystem,
                                      IElectricalCircuit electricalCircuit)
    {
        var cableDiameter = electricalSystem.get_Parameter(SytaDorSharedParameters.Cable_Diameter.Guid)?.AsDouble() ?? 0;
        var cableLength = electricalSystem.get_Parameter(SytaDorSharedParameters.Cable_Length.Guid)?.AsDouble() ?? 0;
        var cableLengthInCableTray = electricalSystem.get_Parameter(SytaDorSharedParameters.Cable_Length_InCableTray.Guid)?.AsDouble() ?? 0;
        var cableLengthMax = electricalSystem.get_Parameter(SytaDorSharedParameters.Cable_LengthMax.Guid)?.AsDouble() ?? 0;

        electricalCircuit.CableDesignation = electricalSystem.get_Parameter(SytaDorSharedParameters.Cable_Designation.Guid)?.AsString();
        // The cable count defaults to 1, and that 1 is written into the model when the parameter
        // exists but is empty.
        electricalCircuit.Devices.CablesCount = GetParameterValueAsIntegerDefault(electricalSystem, SytaDorSharedParameters.Cables_Count.Guid);
        electricalCircuit.Devices.CableDiameter = cableDiameter.ConvertFromInternalUnitsToMillimeters();
        electricalCircuit.CableLength = cableLength.ConvertFromInternalUnitsToMillimeters();
        electricalCircuit.CableLengthInCableTray = cableLengthInCableTray.ConvertFromInternalUnitsToMillimeters();
        electricalCircuit.CableLengthMax = cableLengthMax.ConvertFromInternalUnitsToMillimeters();
        electricalCircuit.CableMounting = electricalSystem.get_Parameter(SytaDorSharedParameters.Cable_MountingMethod.Guid)?.AsString();
        electricalCircuit.CircuitNumber = electricalSystem.CircuitNumber;
        electricalCircuit.CircuitDesignation = electricalSystem.get_Parameter(SytaDorSharedParameters.Circuit_Designation.Guid)?.AsString();
        electricalCircuit.Name = electricalSystem.Name;
        electricalCircuit.LoadName = electricalSystem.LoadName;
        // The yes/no flag is stored as an integer; only 1 counts as locked, and a missing
        // parameter counts as unlocked.
        electricalCircuit.LockCableLength = (electricalSystem.get_Parameter(SytaDorSharedParameters.LockCableLength.Guid)?.AsInteger() ?? 0) == 1;

        // IsPower comes from the model circuit created in CreateElectricalCircuit, so it matches
        // the power branch taken there.
        if (electricalCircuit.IsPower) SetPowerParameters(electricalSystem, electricalCircuit);
        else SetLowVoltageParameters(electricalSystem, electricalCircuit);
    }

    private static void SetPowerParameters(ElectricalSystem electricalSystem,
                                           IElectricalCircuit electricalCircuit)
    {
        electricalCircuit.CircuitDesignation = electricalSystem.get_Parameter(SytaDorSharedParameters.Circuit_Designation.Guid)?.AsString();
        // The notes and rating use built-in circuit parameters, read without the null check used
        // for the shared parameters.
        electricalCircuit.SchemeNotes = electricalSystem.get_Parameter(BuiltInParameter.RBS_ELEC_CIRCUIT_NOTES).AsString();
        electricalCircuit.Topology = GetTopologyValue(electricalSystem);
        electricalCircuit.Devices.CircuitBreakerDesignation = electricalSystem.get_Parameter(SytaDorSharedParameters.CircuitBreaker_Designation.Guid)?.AsString();
        // Defaults to 1 when missing; an existing empty parameter is also set to 1 in the model.
        electricalCircuit.PowerElectrical.AdditionalDemandFactor = GetParameterValueAsDoubleDefault(electricalSystem, SytaDorSharedParameters.DemandFactor_Additional.Guid);
        electricalCircuit.PowerElectrical.Phase = GetPhaseValue(electricalSystem, electricalCircuit);
        // Short-circuit currents are stored as read, without unit conversion. The voltage drop
        // below is converted to volts.
        electricalCircuit.PowerElectrical.ShortCurrent1 = electricalSystem.get_Parameter(SytaDorSharedParameters.Current_Short1.Guid)?.AsDouble() ?? 0;
        electricalCircuit.PowerElectrical.ShortCurrent3 = electricalSystem.get_Parameter(SytaDorSharedParameters.Current_Short3.Guid)?.AsDouble() ?? 0;
        electricalCircuit.PowerElectrical.ShockShortCurrent3 = electricalSystem.get_Parameter(SytaDorSharedParameters.Current_Short3_Shock.Guid)?.AsDouble() ?? 0;
        electricalCircuit.PowerElectrical.VoltageDrop = (electricalSystem.get_Parameter(SytaDorSharedParameters.VoltageDrop.Guid)?.AsDouble() ?? 0).ConvertFromInternalUnitsToVolts();
        electricalCircuit.PowerElectricalCircuit.CircuitBreakerCurveCode = electricalSystem.get_Parameter(SytaDorSharedParameters.CircuitBreaker_CurveCode.Guid)?.AsString();
        electricalCircuit.PowerElectricalCircuit.CircuitBreakerType = electricalSystem.get_Parameter(SytaDorSharedParameters.CircuitBreaker_Type.Guid)?.AsString();
        electricalCircuit.PowerElectricalCircuit.IsResidualCircuitBreaker = (electricalSystem.get_Parameter(SytaDorSharedParameters.CircuitBreaker_RCD.Guid)?.AsInteger() ?? 0) == 1;
        electricalCircuit.PowerElectricalCircuit.LockCalculateCircuit = (electricalSystem.get_Parameter(SytaDorSharedParameters.LockCalculateCircuit.Guid)?.AsInteger() ?? 0) == 1;
        electricalCircuit.PowerElectricalCircuit.Rating = electricalSystem.get_Parameter(BuiltInParameter.RBS_ELEC_CIRCUIT_RATING_PARAM).AsDouble();
        // The reducing factor defaults to 0.65 instead of the helper's usual default of 1, and is
        // written back when the parameter is empty.
        electricalCircuit.PowerElectricalCircuit.ReducingFactor = GetParameterValueAsDoubleDefault(electricalSystem, SytaDorSharedParameters.ReducingFactor.Guid, 0.65);
        // A missing device-id parameter becomes an empty string before it is handed to the devices
        // manager.
        var idsDevicesAsString = electricalSystem.get_Parameter(SytaDorSharedParameters.Ids_Devices.Guid)?.AsString() ??
                                 string.Empty;
        SetDevicesFromString(electricalCircuit, idsDevicesAsString);
    }

    private static void SetSpareParameters(ElectricalSystem electricalSystem,
                                           IElectricalCircuit electricalCircuit)
    {
        electricalCircuit.CircuitNumber = electricalSystem.CircuitNumber;
        electricalCircuit.CircuitDesignation = electricalSystem.get_Parameter(SytaDorSharedParameters.Circuit_Designation.Guid)?.AsString();
        electricalCircuit.Name = electricalSystem.Name;
        electricalCircuit.LoadName = electricalSystem.LoadName;
        // Everything else for a spare circuit comes from the spare-circuits controller rather than
        // from Revit parameters.
        SytaDorController.SpareCircuitsController.LoadParameters(electricalCircuit);
    }

    private static void SetDevicesFromString(IElectricalCircuit powerCircuit,
                                             string             idsDevicesAsString)
    {
        // When no devices manager exists the call is skipped and the circuit gets no devices.
        SytaDorController.DevicesManager?.SetDevicesFromString(powerCircuit, idsDevicesAsString);
    }

    private static void SetLowVoltageParameters(ElectricalSystem electricalSystem,
                                                IElectricalCircuit electricalCircuit)
    {
        var idsDevicesAsString = electricalSystem.get_Parameter(SytaDorSharedParameters.Ids_Devices.Guid)?.AsString() ?? string.Empty;
        SytaDorController.DevicesManager?.SetDevicesFromString(electricalCircuit, idsDevicesAsString);
    }

    /// <summary>
    /// Has three outcomes: if the parameter is absent, the default is returned without touching the
    /// model. If it holds a value, that value is returned. If it exists but is empty, the default
    /// is written in its own transaction and returned.
    /// </summary>
    private static int GetParameterValueAsIntegerDefault(ElectricalSystem electricalSystem,
                                                         Guid guid,
                                                         int defaultValue = 1)
    {
        var parameter = electricalSystem.get_Parameter(guid);
        if (parameter is null) return defaultValue;
        if (parameter.HasValue) return parameter.AsInteger();

        DocumentController.ExecuteTransaction(() => parameter.Set(defaultValue), "Set parameter");
        return defaultValue;
    }

    /// <summary>
    /// Follows the same three-case rule as the integer helper, but reads and writes doubles.
    /// </summary>
    private static double GetParameterValueAsDoubleDefault(ElectricalSystem electricalSystem,
                                                           Guid guid,
                                                           double defaultValue = 1)
    {
        var parameter = electricalSystem.get_Parameter(guid);
        if (parameter is null) return defaultValue;
        if (parameter.HasValue) return parameter.AsDouble();

        DocumentController.ExecuteTransaction(() => parameter.Set(defaultValue), "Set parameter");
        return defaultValue;
    }

    /// <summary>
    /// A three-phase circuit always gets L123, whatever the parameter stores. A single-phase
    /// circuit gets the stored integer cast to Phase, for example 2 gives (Phase)2. An empty
    /// parameter is set to L123 or None to match.
    /// </summary>
    private static Phase GetPhaseValue(ElectricalSystem electricalSystem,
                                       IElectricalCircuit electricalCircuit)
    {
        var phase = electricalSystem.get_Parameter(SytaDorSharedParameters.Circuit_Phase.Guid);
        var defaultPhase = electricalCircuit.PowerElectrical.IsThreePhases ? Phase.L123 : Phase.None;
        if (phase is null) return defaultPhase;
        if (phase.HasValue) return electricalCircuit.PowerElectrical.IsThreePhases ? Phase.L123 : (Phase)phase.AsInteger();

        DocumentController.ExecuteTransaction(() => phase.Set((int)defaultPhase), "Set parameter");
        return defaultPhase;
    }

    /// <summary>
    /// Topology falls back to Tree and is written back the same way when the parameter is empty.
    /// </summary>
    private static Topology GetTopologyValue(ElectricalSystem electricalSystem)
    {
        var topology = electricalSystem.get_Parameter(SytaDorSharedParameters.Circuit_Topology.Guid);
        var defaultTopology = Topology.Tree;
        if (topology is null) return defaultTopology;
        if (topology.HasValue) return (Topology)topology.AsInteger();

        DocumentController.ExecuteTransaction(() => topology.Set((int)defaultTopology), "Set parameter");
        return defaultTopology;
    }

    /// <summary>
    /// Collects the elements wired to this circuit, leaving out the circuit's own base equipment
    /// and any equipment listed for this system type in the id map.
    /// </summary>
    private static void AddElementsToCircuit(ElectricalSystem electricalSystem,
                                             IElectricalCircuit electricalCircuit,
                                             bool traceNetwork = false)
    {
        var modelElement = electricalSystem.BaseEquipment;
        if (modelElement is null) return;
        // When traceNetwork is set, or no map is present, the filter list is empty, so other
        // panels stay in the circuit as members.
        var baseEquipmentIds = traceNetwork || _baseEquipmentIds is null
                                   ? new List<int>()
                                   : _baseEquipmentIds.TryGetValue(electricalSystem.SystemType, out var idsBasedEquipment)
                                       ? idsBasedEquipment
                                       : new List<int>();

        var idBaseEquipment = modelElement.Id;
        // Each connector of the system yields the first connector it references. For example, if a
        // circuit from P1 reaches P1, panel P2 and lamp L, and P2 is in the map, then only L's
        // connector remains. With traceNetwork set, both P2 and L remain.
        var elementIds = electricalSystem.ConnectorManager.Connectors.OfType<Connector>()
                                         .Select(n => n.AllRefs?.OfType<Connector>()
                                                       .FirstOrDefault())
                                         .Where(n => n is not null && n.Owner.Id != idBaseEquipment &&
                                                     !baseEquipmentIds.Contains(n.Owner.Id.IntegerValue))
                                         .ToList();
        // The referenced connectors themselves are passed to the element factory; connectors it
        // cannot convert come back null and are dropped.
        var elements = elementIds.Select(ElectricalConverter.CreateElectricalElement)
                                 .Where(n => n is not null)
                                 .ToList();
        electricalCircuit.AddElectricalElements(elements);
    }

    #endregion
    #endregion
}
