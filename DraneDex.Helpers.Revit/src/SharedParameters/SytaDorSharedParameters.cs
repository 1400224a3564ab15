/*
 * Builds and caches the add-in's Revit shared-parameter definitions. Each definition pairs a GUID
 * with a BuiltInParameterGroup, and some also set an instance/type flag, visibility or a Name
 * text. Each definition property checks its private static field and creates the object on first
 * read. Its GUID either comes from a SytaDorGuids constant passed to new Guid or is copied from an
 * entry of AdskCommonObligatory or AdskSise. The static readonly lists are filled during type
 * initialization by reading those properties, so list entries are the cached objects. The computed
 * list properties join those lists into a fresh List on every read, so callers share the
 * definitions but never the list object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using DraneDex.Resources.Common.Revit.SharedParameters;

namespace DraneDex.Helpers.Revit.SharedParameters
{
    /// <summary>
    /// Central catalogue of the add-in's shared parameters. Each definition is created once, on
    /// first read of its property, and the same instance is handed out afterwards. The GUID is what
    /// binds a definition to parameters already stored in models and families, so a GUID must never
    /// change once it has been used.
    /// </summary>
    public static class SytaDorSharedParameters
    {
        /// <summary>
        /// Backing fields for the lazy properties. None of them has an initializer, so each stays
        /// null until its property is first read. This is what lets the static lists further down
        /// call the properties during type initialization without reading a half-built value.
        /// </summary>
        private static SharedParameterDefinition _code_Equipment;
        /// <summary>
        /// Cache for Code_Function. CommonParameters reads that property while the type
        /// initializes, so this field is already set by the time any outside code reads
        /// Code_Function.
        /// </summary>
        private static SharedParameterDefinition _code_Function;
        /// <summary>
        /// Cache for Code_Mounting. No list reads that property, so this stays null until
        /// Code_Mounting itself is read.
        /// </summary>
        private static SharedParameterDefinition _code_Mounting;
        /// <summary>
        /// Cache for Color. Color and ColorOld each have their own field, so reading one never
        /// creates or changes the other.
        /// </summary>
        private static SharedParameterDefinition _color;
        /// <summary>
        /// Cache for ColorOld, filled independently of _color and only on a direct read, since
        /// neither color property is in a list.
        /// </summary>
        private static SharedParameterDefinition _colorOld;
        /// <summary>
        /// Cache for Offset. ElectricalDevicesParameters reads Offset at its index 3, so this field
        /// is filled during type initialization.
        /// </summary>
        private static SharedParameterDefinition _offset;

        /// <summary>
        /// Caches for the five additional-switch definitions. None of the five is read by a list,
        /// so each field is filled only by its own property, at the moment that property is first
        /// read.
        /// </summary>
        private static SharedParameterDefinition _additionalSwitch;
        private static SharedParameterDefinition _additionalSwitch_Designation;
        private static SharedParameterDefinition _additionalSwitch_Manufacturer;
        private static SharedParameterDefinition _additionalSwitch_PartNumber;
        private static SharedParameterDefinition _additionalSwitch_Type;

        /// <summary>
        /// Cache for AngleRotation. No list refers to it, so it stays null until the property is
        /// read.
        /// </summary>
        private static SharedParameterDefinition _angleRotation;

        /// <summary>
        /// Cache for Cable_Cores. That property is not in CableParameters, so building the cable
        /// sets never fills this field.
        /// </summary>
        private static SharedParameterDefinition _cable_Cores;
        /// <summary>
        /// Cache for Cable_CoresSection. It is the fourth CableParameters entry (index 3), so it is
        /// created during type initialization.
        /// </summary>
        private static SharedParameterDefinition _cable_CoresSection;
        /// <summary>
        /// Cache for Cable_Designation. CableParameters is the first static list, and this is its
        /// first entry, so this is the first definition the type initializer creates.
        /// </summary>
        private static SharedParameterDefinition _cable_Designation;
        /// <summary>
        /// Cache for Cable_Diameter. It is the only CableParameters entry in the geometry group;
        /// LockCableLength has no group, and the other ten use constraints.
        /// </summary>
        private static SharedParameterDefinition _cable_Diameter;
        /// <summary>
        /// The four length caches from here down back CableParameters entries at indices 6 to 9, so
        /// all four are set once type initialization finishes.
        /// </summary>
        private static SharedParameterDefinition _cable_Length;
        private static SharedParameterDefinition _cable_Length_InCableTray;
        private static SharedParameterDefinition _cable_Length_OutsideCableTray;
        private static SharedParameterDefinition _cable_LengthMax;
        /// <summary>
        /// Cache for Cable_Length_Reserve. That property reaches the static lists only through
        /// ElectricalDevicesParameters, not CableParameters.
        /// </summary>
        private static SharedParameterDefinition _cable_Length_Reserve;
        /// <summary>
        /// Cache for Cable_Length_ReservePercent. The field has no underscore between Length and
        /// Reserve, but the property does, so search for both spellings. No list reads it.
        /// </summary>
        private static SharedParameterDefinition _cable_LengthReservePercent;
        private static SharedParameterDefinition _cable_Name;
        private static SharedParameterDefinition _cable_MountingMethod;
        /// <summary>
        /// Cache for Cable_Section. Unlike Cable_CoresSection, this definition is in no list and is
        /// created only on a direct read.
        /// </summary>
        private static SharedParameterDefinition _cable_Section;
        private static SharedParameterDefinition _cable_Type;
        /// <summary>
        /// Cache for Cables_Count, whose name starts with Cables_ rather than Cable_. It is index 1
        /// of CableParameters.
        /// </summary>
        private static SharedParameterDefinition _cables_Count;

        /// <summary>
        /// Trace caches. The base entry and all ten numbered slots are read by
        /// CableTraceParameterSet, so all eleven are filled during type initialization in slot
        /// order.
        /// </summary>
        private static SharedParameterDefinition _cableTrace;
        private static SharedParameterDefinition _cableTrace_01;
        private static SharedParameterDefinition _cableTrace_02;
        private static SharedParameterDefinition _cableTrace_03;
        private static SharedParameterDefinition _cableTrace_04;
        private static SharedParameterDefinition _cableTrace_05;
        private static SharedParameterDefinition _cableTrace_06;
        private static SharedParameterDefinition _cableTrace_07;
        private static SharedParameterDefinition _cableTrace_08;
        private static SharedParameterDefinition _cableTrace_09;
        private static SharedParameterDefinition _cableTrace_10;

        /// <summary>
        /// Both tray-filling caches are filled together when CableTrayFillingParameterSet is built.
        /// </summary>
        private static SharedParameterDefinition _cableTray_Filling;
        private static SharedParameterDefinition _cableTray_FillingPercent;

        /// <summary>
        /// Cache for Channel, a definition with a Name text that is in no list.
        /// </summary>
        private static SharedParameterDefinition _channel;
        /// <summary>
        /// Cache for Circuit_Designation. CircuitCommonParameters reads it first and
        /// ElectricalDevicesParameters reads it again; the second read finds this field set and
        /// returns the same object.
        /// </summary>
        private static SharedParameterDefinition _circuit_Designation;
        /// <summary>
        /// Cache for Circuit_Panel. It is index 0 of CircuitCommonParameters, and therefore also
        /// index 0 of CableRoutingCircuitParameters and ElectricalCircuitParameters.
        /// </summary>
        private static SharedParameterDefinition _circuit_Panel;
        /// <summary>
        /// Cache for Circuit_Phase. It is read by CircuitCommonParameters (index 3) and by
        /// ElectricalEquipmentCalculationParameters (index 1), and both hold this one object.
        /// </summary>
        private static SharedParameterDefinition _circuit_Phase;
        /// <summary>
        /// Cache for Circuit_Topology, which is read only by CircuitCommonParameters, at index 2.
        /// </summary>
        private static SharedParameterDefinition _circuit_Topology;

        /// <summary>
        /// Eleven circuit-breaker caches start here. Only CircuitBreaker_Designation is read by a
        /// list; the other ten stay null until their own property is read.
        /// </summary>
        private static SharedParameterDefinition _circuitBreaker_CurveCode;
        /// <summary>
        /// Cache for CircuitBreaker_CurveCode_Index. It is filled separately from
        /// _circuitBreaker_CurveCode, so reading one property does not fill the other's field.
        /// </summary>
        private static SharedParameterDefinition _circuitBreaker_CurveCode_Index;
        private static SharedParameterDefinition _circuitBreaker_Designation;
        private static SharedParameterDefinition _circuitBreaker_Manufacturer;
        private static SharedParameterDefinition _circuitBreaker_PartNumber;
        private static SharedParameterDefinition _circuitBreaker_PolesNumber;
        /// <summary>
        /// Cache for CircuitBreaker_PolesNumber_Index, filled independently of
        /// _circuitBreaker_PolesNumber.
        /// </summary>
        private static SharedParameterDefinition _circuitBreaker_PolesNumber_Index;
        private static SharedParameterDefinition _circuitBreaker_RCD;
        private static SharedParameterDefinition _circuitBreaker_Sensitivity;
        private static SharedParameterDefinition _circuitBreaker_SwitchNeutral;
        private static SharedParameterDefinition _circuitBreaker_Type;

        /// <summary>
        /// Seven of the ten Common_ caches back properties that parse General_-prefixed
        /// SytaDorGuids constants. Common_Note, Common_Unit and Common_Weight copy
        /// AdskCommonObligatory GUIDs instead.
        /// </summary>
        private static SharedParameterDefinition _common_Color;
        private static SharedParameterDefinition _common_DegreeOfProtection;
        /// <summary>
        /// Cache for Common_Designation. It is index 0 of CommonParameters and lands at index 4 of
        /// SpecificationParameters, after the four identity entries.
        /// </summary>
        private static SharedParameterDefinition _common_Designation;
        private static SharedParameterDefinition _common_FilterParameter;
        private static SharedParameterDefinition _common_NotCount;
        /// <summary>
        /// Cache for Common_Note. It is in no list, so it is filled only when Common_Note is read.
        /// </summary>
        private static SharedParameterDefinition _common_Note;
        private static SharedParameterDefinition _common_ScheduleGroup;
        private static SharedParameterDefinition _common_SystemName;
        private static SharedParameterDefinition _common_Unit;
        /// <summary>
        /// Cache for Common_Weight, the third CommonParameters entry, filled during type
        /// initialization.
        /// </summary>
        private static SharedParameterDefinition _common_Weight;

        /// <summary>
        /// Current_Estimate and its three per-line caches are read by both calculation lists.
        /// Current_Start, further down, is read only by CircuitCalculationParameters.
        /// </summary>
        private static SharedParameterDefinition _current_Estimate;
        private static SharedParameterDefinition _current_Estimate_L1;
        private static SharedParameterDefinition _current_Estimate_L2;
        private static SharedParameterDefinition _current_Estimate_L3;
        /// <summary>
        /// The three short-circuit caches are each read by both CircuitCalculationParameters and
        /// ElectricalEquipmentCalculationParameters, so each holds one object shared by both lists.
        /// </summary>
        private static SharedParameterDefinition _current_Short1;
        private static SharedParameterDefinition _current_Short3;
        private static SharedParameterDefinition _current_Short3_Shock;
        private static SharedParameterDefinition _current_Start;
        /// <summary>
        /// Cache for DALI_Address. Like the KNX, Modbus and IP address caches below, it is in no
        /// list.
        /// </summary>
        private static SharedParameterDefinition _dali_Address;
        /// <summary>
        /// Cache for DataBase_PartNumber, a type-level definition that no list reads.
        /// </summary>
        private static SharedParameterDefinition _dataBase_PartNumber;
        /// <summary>
        /// DemandFactor_Additional is read only by CircuitCalculationParameters.
        /// DemandFactor_Total, next, is read by both calculation lists.
        /// </summary>
        private static SharedParameterDefinition _demandFactor_Additional;
        private static SharedParameterDefinition _demandFactor_Total;
        /// <summary>
        /// Cache for FilterSelector, a hidden definition in no list.
        /// </summary>
        private static SharedParameterDefinition _filterSelector;
        /// <summary>
        /// Cache for FontSize_CableType, the only definition here placed in the text group.
        /// </summary>
        private static SharedParameterDefinition _fontSize_CableType;
        /// <summary>
        /// Cache for Gangs, which has no display group and is in no list.
        /// </summary>
        private static SharedParameterDefinition _gangs;
        /// <summary>
        /// Cache for Icon, a hidden definition with no group that is created only on direct read.
        /// </summary>
        private static SharedParameterDefinition _icon;
        /// <summary>
        /// Cache for Id. It is the last ElectricalDevicesParameters entry (index 5), so it is
        /// filled during type initialization.
        /// </summary>
        private static SharedParameterDefinition _id;
        /// <summary>
        /// Id_Mounting, Id_MountingPlate and Id_Owner are hidden data-group definitions that no
        /// list reads, so these three fields fill only on demand.
        /// </summary>
        private static SharedParameterDefinition _id_Mounting;
        private static SharedParameterDefinition _id_MountingPlate;
        private static SharedParameterDefinition _id_Owner;
        /// <summary>
        /// Cache for Id_UniqueRef. It is a separate definition from Id_Ref and appears in no list.
        /// </summary>
        private static SharedParameterDefinition _id_UniqueRef;
        /// <summary>
        /// Cache for Id_Ref. No static list reads it, so it is created by whichever comes first: a
        /// read of Id_Ref, ElectricalCircuitParameters or ElectricalEquipmentParameters.
        /// </summary>
        private static SharedParameterDefinition _id_Ref;
        /// <summary>
        /// Cache for Id_ElectricalSystem, index 4 of ElectricalDevicesParameters.
        /// </summary>
        private static SharedParameterDefinition _id_ElectricalSystem;

        /// <summary>
        /// Ids_Devices and Ids_Reports are read by IdsCommonParameters. Ids_Refs is read by
        /// CableTraceParameterSet instead.
        /// </summary>
        private static SharedParameterDefinition _ids_Devices;
        private static SharedParameterDefinition _ids_Refs;
        private static SharedParameterDefinition _ids_Reports;

        /// <summary>
        /// All four identity caches are filled while IdentityParameters is built. Their properties
        /// copy AdskCommonObligatory GUIDs, so no string is parsed when they are created.
        /// </summary>
        private static SharedParameterDefinition _identity_PartNumber;
        private static SharedParameterDefinition _identity_Name;
        private static SharedParameterDefinition _identity_Manufacturer;
        private static SharedParameterDefinition _identity_Type;

        /// <summary>
        /// Cache for ImageFront, a data-group definition with the API Name text, in no list.
        /// </summary>
        private static SharedParameterDefinition _imageFront;
        private static SharedParameterDefinition _ip_Address;
        /// <summary>
        /// Cache for Index. It is unrelated to the CircuitBreaker_*_Index definitions, each of
        /// which has its own field and GUID.
        /// </summary>
        private static SharedParameterDefinition _index;
        /// <summary>
        /// The three KNX caches back constraints-group definitions that no list reads.
        /// </summary>
        private static SharedParameterDefinition _knx_Area;
        private static SharedParameterDefinition _knx_Device;
        private static SharedParameterDefinition _knx_Line;
        /// <summary>
        /// Cache for Language, in no list and carrying the API Name text.
        /// </summary>
        private static SharedParameterDefinition _language;
        /// <summary>
        /// Eight apparent-load caches start here. Only LoadApparent_Estimate is read by a list; the
        /// plain value and the six per-line fields are created on demand.
        /// </summary>
        private static SharedParameterDefinition _loadApparent;
        private static SharedParameterDefinition _loadApparent_L1;
        private static SharedParameterDefinition _loadApparent_L2;
        private static SharedParameterDefinition _loadApparent_L3;
        private static SharedParameterDefinition _loadApparent_Estimate;
        private static SharedParameterDefinition _loadApparent_Estimate_L1;
        private static SharedParameterDefinition _loadApparent_Estimate_L2;
        private static SharedParameterDefinition _loadApparent_Estimate_L3;
        /// <summary>
        /// LoadTrue and LoadTrue_Estimate are read by both calculation lists. The three per-line
        /// true-load estimate caches that follow are read by none.
        /// </summary>
        private static SharedParameterDefinition _loadTrue;
        private static SharedParameterDefinition _loadTrue_Estimate;
        private static SharedParameterDefinition _loadTrue_Estimate_L1;
        private static SharedParameterDefinition _loadTrue_Estimate_L2;
        private static SharedParameterDefinition _loadTrue_Estimate_L3;
        /// <summary>
        /// Cache for LockCableLength, the last CableParameters entry (index 11).
        /// </summary>
        private static SharedParameterDefinition _lockCableLength;
        /// <summary>
        /// Cache for LockCalculateCircuit, the last CircuitCalculationParameters entry (index 15).
        /// ElectricalEquipmentCalculationParameters does not include it.
        /// </summary>
        private static SharedParameterDefinition _lockCalculateCircuit;
        /// <summary>
        /// Cache for Modbus_Address, a definition whose Name text carries the address range. It is
        /// in no list.
        /// </summary>
        private static SharedParameterDefinition _modbus_Address;
        /// <summary>
        /// Cache for Object_Name, which is in the schedule-graphics group with Project_Mark and
        /// Project_Year and is in no list.
        /// </summary>
        private static SharedParameterDefinition _object_Name;
        /// <summary>
        /// Cache for Panel_Name, index 0 of ElectricalEquipmentCalculationParameters and therefore
        /// index 0 of ElectricalEquipmentParameters.
        /// </summary>
        private static SharedParameterDefinition _panel_Name;
        /// <summary>
        /// Ten numbered parameter caches, none of them read by a list, so each fills on its own
        /// first read.
        /// </summary>
        private static SharedParameterDefinition _parameter_01;
        private static SharedParameterDefinition _parameter_02;
        private static SharedParameterDefinition _parameter_03;
        private static SharedParameterDefinition _parameter_04;
        private static SharedParameterDefinition _parameter_05;
        private static SharedParameterDefinition _parameter_06;
        private static SharedParameterDefinition _parameter_07;
        private static SharedParameterDefinition _parameter_08;
        private static SharedParameterDefinition _parameter_09;
        private static SharedParameterDefinition _parameter_10;
        /// <summary>
        /// Cache for PowerFactor, read by both calculation lists.
        /// </summary>
        private static SharedParameterDefinition _powerFactor;
        /// <summary>
        /// The project mark and year caches back schedule-graphics definitions that no list reads.
        /// </summary>
        private static SharedParameterDefinition _project_Mark;
        private static SharedParameterDefinition _project_Year;
        /// <summary>
        /// Cache for ReducingFactor. It heads CircuitBreakerParameters and so lands at index 32 of
        /// ElectricalCircuitParameters.
        /// </summary>
        private static SharedParameterDefinition _reducingFactor;
        /// <summary>
        /// Cache for Rooms. No static list reads it; ElectricalCircuitParameters appends it at
        /// index 34 on each read, creating it on the first such read if needed.
        /// </summary>
        private static SharedParameterDefinition _rooms;
        /// <summary>
        /// Cache for Scheme_Notes, the last ElectricalEquipmentCalculationParameters entry (index
        /// 15).
        /// </summary>
        private static SharedParameterDefinition _scheme_Notes;
        private static SharedParameterDefinition _selectById;
        /// <summary>
        /// Cache for ServiceType, index 2 of ElectricalDevicesParameters.
        /// </summary>
        private static SharedParameterDefinition _serviceType;
        private static SharedParameterDefinition _sheets_Count;
        /// <summary>
        /// Eight size caches. Size_CenterDistance parses a SytaDorGuids constant; the other seven
        /// copy AdskSise GUIDs. None is read by a list.
        /// </summary>
        private static SharedParameterDefinition _size_CenterDistance;
        private static SharedParameterDefinition _size_Depth;
        private static SharedParameterDefinition _size_Diameter;
        private static SharedParameterDefinition _size_Height;
        private static SharedParameterDefinition _size_Length;
        private static SharedParameterDefinition _size_Radius;
        private static SharedParameterDefinition _size_Thickness;
        private static SharedParameterDefinition _size_Width;
        /// <summary>
        /// Cache for SortingParameter, the last CommonParameters entry, which ends up at index 8 of
        /// SpecificationParameters.
        /// </summary>
        private static SharedParameterDefinition _sortingParameter;
        /// <summary>
        /// Cache for VoltageDrop, read by both calculation lists.
        /// </summary>
        private static SharedParameterDefinition _voltageDrop;

        /// <summary>
        /// The four impedance caches, which fill only when their own properties are read.
        /// </summary>
        private static SharedParameterDefinition _r_Resistance;
        private static SharedParameterDefinition _x_Reactance;
        private static SharedParameterDefinition _r0_Resistance_ZeroSequence;
        private static SharedParameterDefinition _x0_Reactance_ZeroSequence;

        /// <summary>
        /// The static lists are filled in textual order during type initialization. Each entry
        /// calls a property, which creates and caches the definition at that moment, so a list
        /// holds the same instances that later property reads return. If a GUID string used by any
        /// list member fails to parse, the first touch of this class throws a
        /// TypeInitializationException rather than a FormatException.
        /// </summary>
        public static readonly List<SharedParameterDefinition> CableParameters = new List<SharedParameterDefinition>
        {
            Cable_Designation,
            Cables_Count,
            Cable_Type,
            Cable_CoresSection,
            Cable_Name,
            Cable_Diameter,
            Cable_Length,
            Cable_Length_InCableTray,
            Cable_Length_OutsideCableTray,
            Cable_LengthMax,
            Cable_MountingMethod,
            LockCableLength
        };

        /// <summary>
        /// The base trace parameter, the ten numbered trace slots and the reference-id list,
        /// grouped so they are handled as one set.
        /// </summary>
        public static readonly List<SharedParameterDefinition> CableTraceParameterSet = new List<SharedParameterDefinition>
        {
            CableTrace,
            CableTrace_01,
            CableTrace_02,
            CableTrace_03,
            CableTrace_04,
            CableTrace_05,
            CableTrace_06,
            CableTrace_07,
            CableTrace_08,
            CableTrace_09,
            CableTrace_10,
            Ids_Refs
        };

        /// <summary>
        /// Fill amount and fill percentage are kept together so both are handled as a pair.
        /// </summary>
        public static readonly List<SharedParameterDefinition> CableTrayFillingParameterSet =
            new List<SharedParameterDefinition>
            {
                CableTray_Filling,
                CableTray_FillingPercent
            };

        /// <summary>
        /// ReducingFactor belongs to the electrical-loads group, yet it is listed here with the
        /// breaker designation.
        /// </summary>
        public static readonly List<SharedParameterDefinition> CircuitBreakerParameters =
            new List<SharedParameterDefinition>
            {
                ReducingFactor,
                CircuitBreaker_Designation
            };

        /// <summary>
        /// Circuit calculation results, plus LockCalculateCircuit, which is hidden and has no
        /// display group.
        /// </summary>
        public static readonly List<SharedParameterDefinition> CircuitCalculationParameters =
            new List<SharedParameterDefinition>
            {
                LoadApparent_Estimate,
                LoadTrue,
                LoadTrue_Estimate,
                Current_Estimate,
                Current_Estimate_L1,
                Current_Estimate_L2,
                Current_Estimate_L3,
                DemandFactor_Additional,
                DemandFactor_Total,
                PowerFactor,
                VoltageDrop,
                Current_Short1,
                Current_Short3,
                Current_Short3_Shock,
                Current_Start,
                LockCalculateCircuit
            };

        /// <summary>
        /// Panel, designation, topology and phase. Used as the head of the composite circuit sets
        /// below.
        /// </summary>
        public static readonly List<SharedParameterDefinition> CircuitCommonParameters = new List<SharedParameterDefinition>
        {
            Circuit_Panel,
            Circuit_Designation,
            Circuit_Topology,
            Circuit_Phase
        };

        /// <summary>
        /// Circuit_Designation also appears in CircuitCommonParameters. A definition may therefore
        /// belong to several sets at once, and all of them refer to the same instance.
        /// </summary>
        public static readonly List<SharedParameterDefinition> ElectricalDevicesParameters =
            new List<SharedParameterDefinition>
            {
                Circuit_Designation,
                Cable_Length_Reserve,
                ServiceType,
                Offset,
                Id_ElectricalSystem,
                Id
            };

        /// <summary>
        /// Overlaps heavily with CircuitCalculationParameters. This set adds Panel_Name,
        /// Circuit_Phase and Scheme_Notes and leaves out DemandFactor_Additional, Current_Start and
        /// the lock flag.
        /// </summary>
        public static readonly List<SharedParameterDefinition> ElectricalEquipmentCalculationParameters =
            new List<SharedParameterDefinition>
            {
                Panel_Name,
                Circuit_Phase,
                LoadApparent_Estimate,
                LoadTrue,
                LoadTrue_Estimate,
                Current_Estimate,
                Current_Estimate_L1,
                Current_Estimate_L2,
                Current_Estimate_L3,
                DemandFactor_Total,
                PowerFactor,
                VoltageDrop,
                Current_Short1,
                Current_Short3,
                Current_Short3_Shock,
                Scheme_Notes
            };

        /// <summary>
        /// All four use GUIDs taken from AdskCommonObligatory rather than SytaDorGuids, so they match
        /// parameters defined by that common set.
        /// </summary>
        public static readonly List<SharedParameterDefinition> IdentityParameters = new List<SharedParameterDefinition>
        {
            Identity_Name,
            Identity_Type,
            Identity_PartNumber,
            Identity_Manufacturer
        };

        /// <summary>
        /// Common_Unit and Common_Weight also borrow AdskCommonObligatory GUIDs. Code_Function and
        /// SortingParameter use this add-in's own GUIDs.
        /// </summary>
        public static readonly List<SharedParameterDefinition> CommonParameters = new List<SharedParameterDefinition>
        {
            Common_Designation,
            Common_Unit,
            Common_Weight,
            Code_Function,
            SortingParameter
        };

        /// <summary>
        /// Groups the two hidden id-list definitions. No computed list property joins this set, so
        /// callers use it directly.
        /// </summary>
        public static readonly List<SharedParameterDefinition> IdsCommonParameters = new List<SharedParameterDefinition>
        {
            Ids_Devices,
            Ids_Reports
        };

        /// <summary>
        /// Computed on every read: each call returns a new list, so a caller may change it without
        /// affecting other callers. The entries themselves are still the shared cached instances.
        /// Identity entries come first, then the common ones.
        /// </summary>
        public static List<SharedParameterDefinition> SpecificationParameters => IdentityParameters
            .Concat(CommonParameters).ToList();

        /// <summary>
        /// New list on each read: the four circuit-common entries followed by the twelve cable
        /// entries.
        /// </summary>
        public static List<SharedParameterDefinition> CableRoutingCircuitParameters => CircuitCommonParameters
            .Concat(CableParameters).ToList();

        /// <summary>
        /// New list on each read, built by chaining the sets in a fixed order, with Rooms and
        /// Id_Ref appended last. Concat keeps every entry and removes no repeats, so the result's
        /// count is the sum of the parts.
        /// </summary>
        public static List<SharedParameterDefinition> ElectricalCircuitParameters => CircuitCommonParameters
            .Concat(CircuitCalculationParameters)
            .Concat(CableParameters)
            .Concat(CircuitBreakerParameters)
            .Concat(new[] { Rooms })
            .Concat(new[] { Id_Ref }).ToList();

        /// <summary>
        /// New list on each read: the equipment calculation set with Id_Ref added at the end.
        /// </summary>
        public static List<SharedParameterDefinition> ElectricalEquipmentParameters => ElectricalEquipmentCalculationParameters
            .Concat(new[] { Id_Ref })
            .ToList();

        /// <summary>
        /// All properties below follow one pattern. `??=` returns the cached field or creates and
        /// stores the definition, and the GUID string is parsed only at that first read.
        /// </summary>
        public static SharedParameterDefinition Code_Equipment => _code_Equipment ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.Code_Equipment),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_DATA
        };

        /// <summary>
        /// In the data group with Code_Equipment and Code_Mounting. It is the only one of the three
        /// that a list reads, at index 3 of CommonParameters.
        /// </summary>
        public static SharedParameterDefinition Code_Function => _code_Function ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.Code_Function),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_DATA
        };

        /// <summary>
        /// No list reads this property, so its GUID is converted only on the first direct read. If
        /// that throws, ??= has not assigned, the field stays null and the next read tries the
        /// conversion again.
        /// </summary>
        public static SharedParameterDefinition Code_Mounting => _code_Mounting ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.Code_Mounting),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_DATA
        };

        /// <summary>
        /// Offset is the only definition here with an explicit constraints group that is read by
        /// ElectricalDevicesParameters but by no other list.
        /// </summary>
        public static SharedParameterDefinition Offset => _offset ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.Offset),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_CONSTRAINTS
        };

        /// <summary>
        /// Common_Color is also in the graphics group but reads the General_Color constant, so the
        /// two are separate definitions and separate cached objects.
        /// </summary>
        public static SharedParameterDefinition Color => _color ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.Color),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_GRAPHICS
        };

        /// <summary>
        /// Separate GUID from Color, so both the old and new color parameters can be recognised as
        /// distinct definitions.
        /// </summary>
        public static SharedParameterDefinition ColorOld => _colorOld ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.ColorOld),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_GRAPHICS
        };

        /// <summary>
        /// The five additional-switch properties all use the constraints group and differ only in
        /// the GUID constant they read.
        /// </summary>
        public static SharedParameterDefinition AdditionalSwitch => _additionalSwitch ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.AdditionalSwitch),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_CONSTRAINTS
        };

        public static SharedParameterDefinition AdditionalSwitch_Designation => _additionalSwitch_Designation ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.AdditionalSwitch_Designation),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_CONSTRAINTS
        };

        public static SharedParameterDefinition AdditionalSwitch_Manufacturer => _additionalSwitch_Manufacturer ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.AdditionalSwitch_Manufacturer),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_CONSTRAINTS
        };

        public static SharedParameterDefinition AdditionalSwitch_PartNumber => _additionalSwitch_PartNumber ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.AdditionalSwitch_PartNumber),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_CONSTRAINTS
        };

        /// <summary>
        /// Last additional-switch definition. Like the other four, it is created only when read
        /// directly.
        /// </summary>
        public static SharedParameterDefinition AdditionalSwitch_Type => _additionalSwitch_Type ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.AdditionalSwitch_Type),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_CONSTRAINTS
        };

        /// <summary>
        /// The geometry group is shared with Cable_Diameter, Size_CenterDistance and the seven
        /// AdskSise size definitions.
        /// </summary>
        public static SharedParameterDefinition AngleRotation => _angleRotation ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.AngleRotation),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_GEOMETRY
        };

        /// <summary>
        /// Not in CableParameters, so neither CableRoutingCircuitParameters nor
        /// ElectricalCircuitParameters ever contains it.
        /// </summary>
        public static SharedParameterDefinition Cable_Cores => _cable_Cores ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.Cable_Cores),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_CONSTRAINTS
        };

        /// <summary>
        /// Index 3 of CableParameters becomes index 7 of CableRoutingCircuitParameters, because the
        /// four circuit-common entries come first (4 + 3 = 7).
        /// </summary>
        public static SharedParameterDefinition Cable_CoresSection => _cable_CoresSection ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.Cable_CoresSection),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_CONSTRAINTS
        };

        /// <summary>
        /// Index 0 of CableParameters. In CableRoutingCircuitParameters it sits at index 4; in
        /// ElectricalCircuitParameters at index 20, after 4 common and 16 calculation entries.
        /// </summary>
        public static SharedParameterDefinition Cable_Designation => _cable_Designation ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.Cable_Designation),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_CONSTRAINTS
        };

        /// <summary>
        /// Geometry group, unlike its CableParameters neighbours, which use constraints.
        /// </summary>
        public static SharedParameterDefinition Cable_Diameter => _cable_Diameter ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.Cable_Diameter),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_GEOMETRY
        };

        /// <summary>
        /// Index 6 of CableParameters. Cable_Length_Reserve and Cable_Length_ReservePercent are
        /// separate definitions and are not in this set.
        /// </summary>
        public static SharedParameterDefinition Cable_Length => _cable_Length ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.Cable_Length),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_CONSTRAINTS
        };

        /// <summary>
        /// Index 7 of CableParameters, directly followed by the outside-tray length at index 8.
        /// </summary>
        public static SharedParameterDefinition Cable_Length_InCableTray => _cable_Length_InCableTray ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.Cable_Length_InCableTray),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_CONSTRAINTS
        };

        /// <summary>
        /// Index 8 of CableParameters.
        /// </summary>
        public static SharedParameterDefinition Cable_Length_OutsideCableTray => _cable_Length_OutsideCableTray ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.Cable_Length_OutsideCableTray),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_CONSTRAINTS
        };

        /// <summary>
        /// Index 9 of CableParameters.
        /// </summary>
        public static SharedParameterDefinition Cable_LengthMax => _cable_LengthMax ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.Cable_LengthMax),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_CONSTRAINTS
        };

        /// <summary>
        /// The property name uses Length_Reserve, but the GUID constant is named
        /// Cable_LengthReserve. The property name and the GUID constant name do not always match,
        /// so search by the constant when you trace a GUID.
        /// </summary>
        public static SharedParameterDefinition Cable_Length_Reserve => _cable_Length_Reserve ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.Cable_LengthReserve),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_CONSTRAINTS
        };

        /// <summary>
        /// Unlike the other cable-length entries, this one is placed in the cable tray/conduit
        /// group.
        /// </summary>
        public static SharedParameterDefinition Cable_Length_ReservePercent => _cable_LengthReservePercent ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.Cable_LengthReservePercent),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_CABLE_TRAY_CONDUIT_PARAMETERS
        };

        /// <summary>
        /// Index 10 of CableParameters, just before the hidden LockCableLength at index 11.
        /// </summary>
        public static SharedParameterDefinition Cable_MountingMethod => _cable_MountingMethod ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.Cable_MountingMethod),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_CONSTRAINTS
        };

        /// <summary>
        /// Index 4 of CableParameters.
        /// </summary>
        public static SharedParameterDefinition Cable_Name => _cable_Name ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.Cable_Name),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_CONSTRAINTS
        };

        /// <summary>
        /// In no list, so it is never part of the cable sets even though it shares their group.
        /// </summary>
        public static SharedParameterDefinition Cable_Section => _cable_Section ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.Cable_Section),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_CONSTRAINTS
        };

        /// <summary>
        /// Index 2 of CableParameters.
        /// </summary>
        public static SharedParameterDefinition Cable_Type => _cable_Type ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.Cable_Type),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_CONSTRAINTS
        };

        /// <summary>
        /// Index 1 of CableParameters.
        /// </summary>
        public static SharedParameterDefinition Cables_Count => _cables_Count ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.Cables_Count),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_CONSTRAINTS
        };

        /// <summary>
        /// Index 0 of CableTraceParameterSet. No computed list joins the trace set, so it only ever
        /// appears through that list or this property.
        /// </summary>
        public static SharedParameterDefinition CableTrace => _cableTrace ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.CableTrace),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_CABLE_TRAY_CONDUIT_PARAMETERS
        };

        /// <summary>
        /// Slot 01 sits at index 1 of CableTraceParameterSet. Slot n is at index n for all ten
        /// slots, and Ids_Refs follows at index 11.
        /// </summary>
        public static SharedParameterDefinition CableTrace_01 => _cableTrace_01 ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.CableTrace_01),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_CABLE_TRAY_CONDUIT_PARAMETERS
        };

        public static SharedParameterDefinition CableTrace_02 => _cableTrace_02 ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.CableTrace_02),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_CABLE_TRAY_CONDUIT_PARAMETERS
        };

        public static SharedParameterDefinition CableTrace_03 => _cableTrace_03 ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.CableTrace_03),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_CABLE_TRAY_CONDUIT_PARAMETERS
        };

        public static SharedParameterDefinition CableTrace_04 => _cableTrace_04 ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.CableTrace_04),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_CABLE_TRAY_CONDUIT_PARAMETERS
        };

        public static SharedParameterDefinition CableTrace_05 => _cableTrace_05 ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.CableTrace_05),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_CABLE_TRAY_CONDUIT_PARAMETERS
        };

        public static SharedParameterDefinition CableTrace_06 => _cableTrace_06 ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.CableTrace_06),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_CABLE_TRAY_CONDUIT_PARAMETERS
        };

        public static SharedParameterDefinition CableTrace_07 => _cableTrace_07 ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.CableTrace_07),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_CABLE_TRAY_CONDUIT_PARAMETERS
        };

        public static SharedParameterDefinition CableTrace_08 => _cableTrace_08 ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.CableTrace_08),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_CABLE_TRAY_CONDUIT_PARAMETERS
        };

        public static SharedParameterDefinition CableTrace_09 => _cableTrace_09 ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.CableTrace_09),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_CABLE_TRAY_CONDUIT_PARAMETERS
        };

        /// <summary>
        /// The last numbered slot, at index 10 of CableTraceParameterSet.
        /// </summary>
        public static SharedParameterDefinition CableTrace_10 => _cableTrace_10 ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.CableTrace_10),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_CABLE_TRAY_CONDUIT_PARAMETERS
        };

        /// <summary>
        /// Index 0 of CableTrayFillingParameterSet.
        /// </summary>
        public static SharedParameterDefinition CableTray_Filling => _cableTray_Filling ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.CableTray_Filling),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_CABLE_TRAY_CONDUIT_PARAMETERS
        };

        /// <summary>
        /// Index 1 of CableTrayFillingParameterSet, after the filling amount.
        /// </summary>
        public static SharedParameterDefinition CableTray_FillingPercent => _cableTray_FillingPercent ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.CableTray_FillingPercent),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_CABLE_TRAY_CONDUIT_PARAMETERS
        };

        /// <summary>
        /// Name holds a description text rather than an identifier. The same text is repeated on
        /// several API-only parameters.
        /// </summary>
        public static SharedParameterDefinition Channel => _channel ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.Channel),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_CONSTRAINTS,
            Name = "BIM Electrical Design API parameter"
        };

        /// <summary>
        /// The current, load, power-factor and voltage-drop properties read Circuit_-prefixed GUID
        /// constants even though the properties themselves have no Circuit_ prefix.
        /// </summary>
        public static SharedParameterDefinition Current_Estimate => _current_Estimate ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.Circuit_Current_Estimate),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_ELECTRICAL_LOADS
        };

        /// <summary>
        /// The L1, L2 and L3 estimates sit at indices 4, 5 and 6 of CircuitCalculationParameters
        /// and at 6, 7 and 8 of ElectricalEquipmentCalculationParameters, which starts with
        /// Panel_Name and Circuit_Phase.
        /// </summary>
        public static SharedParameterDefinition Current_Estimate_L1 => _current_Estimate_L1 ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.Circuit_Current_Estimate_L1),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_ELECTRICAL_LOADS
        };

        /// <summary>
        /// Index 5 of CircuitCalculationParameters and index 7 of
        /// ElectricalEquipmentCalculationParameters.
        /// </summary>
        public static SharedParameterDefinition Current_Estimate_L2 => _current_Estimate_L2 ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.Circuit_Current_Estimate_L2),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_ELECTRICAL_LOADS
        };

        /// <summary>
        /// Index 6 of CircuitCalculationParameters and index 8 of
        /// ElectricalEquipmentCalculationParameters.
        /// </summary>
        public static SharedParameterDefinition Current_Estimate_L3 => _current_Estimate_L3 ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.Circuit_Current_Estimate_L3),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_ELECTRICAL_LOADS
        };

        /// <summary>
        /// Index 11 of CircuitCalculationParameters and index 12 of
        /// ElectricalEquipmentCalculationParameters.
        /// </summary>
        public static SharedParameterDefinition Current_Short1 => _current_Short1 ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.Circuit_Current_Short1),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_ELECTRICAL_LOADS
        };

        /// <summary>
        /// Index 12 and index 13 of the two calculation lists respectively.
        /// </summary>
        public static SharedParameterDefinition Current_Short3 => _current_Short3 ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.Circuit_Current_Short3),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_ELECTRICAL_LOADS
        };

        /// <summary>
        /// Index 13 and index 14 of the two calculation lists respectively.
        /// </summary>
        public static SharedParameterDefinition Current_Short3_Shock => _current_Short3_Shock ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.Circuit_Current_Short3_Shock),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_ELECTRICAL_LOADS
        };

        /// <summary>
        /// Only CircuitCalculationParameters holds this entry, at index 14.
        /// ElectricalCircuitParameters therefore has it at index 18, and
        /// ElectricalEquipmentParameters never does.
        /// </summary>
        public static SharedParameterDefinition Current_Start => _current_Start ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.Circuit_Current_Start),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_ELECTRICAL_LOADS
        };

        /// <summary>
        /// DemandFactor_Additional maps to the constant Circuit_DemandFactor, while
        /// DemandFactor_Total maps to Circuit_DemandFactorTotal.
        /// </summary>
        public static SharedParameterDefinition DemandFactor_Additional => _demandFactor_Additional ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.Circuit_DemandFactor),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_ELECTRICAL_LOADS
        };

        /// <summary>
        /// In both calculation lists: index 8 of CircuitCalculationParameters and index 9 of
        /// ElectricalEquipmentCalculationParameters.
        /// </summary>
        public static SharedParameterDefinition DemandFactor_Total => _demandFactor_Total ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.Circuit_DemandFactorTotal),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_ELECTRICAL_LOADS
        };

        /// <summary>
        /// Index 1 of CircuitCommonParameters and index 0 of ElectricalDevicesParameters. Joining
        /// those two lists would repeat this object, since Concat keeps duplicates.
        /// </summary>
        public static SharedParameterDefinition Circuit_Designation => _circuit_Designation ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.Circuit_Designation),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_CONSTRAINTS
        };

        /// <summary>
        /// The plain apparent load is in no list; only LoadApparent_Estimate is.
        /// </summary>
        public static SharedParameterDefinition LoadApparent => _loadApparent ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.Circuit_LoadApparent),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_ELECTRICAL_LOADS
        };

        /// <summary>
        /// The per-line apparent loads L1 to L3 are in no list and are created only on direct
        /// reads.
        /// </summary>
        public static SharedParameterDefinition LoadApparent_L1 => _loadApparent_L1 ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.Circuit_LoadApparent_L1),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_ELECTRICAL_LOADS
        };

        public static SharedParameterDefinition LoadApparent_L2 => _loadApparent_L2 ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.Circuit_LoadApparent_L2),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_ELECTRICAL_LOADS
        };

        public static SharedParameterDefinition LoadApparent_L3 => _loadApparent_L3 ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.Circuit_LoadApparent_L3),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_ELECTRICAL_LOADS
        };

        /// <summary>
        /// Index 0 of CircuitCalculationParameters, so index 4 of ElectricalCircuitParameters. It
        /// is index 2 of ElectricalEquipmentCalculationParameters.
        /// </summary>
        public static SharedParameterDefinition LoadApparent_Estimate => _loadApparent_Estimate ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.Circuit_LoadApparent_Estimate),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_ELECTRICAL_LOADS
        };

        /// <summary>
        /// The per-line apparent estimates L1 to L3 are in no list, unlike the per-line current
        /// estimates.
        /// </summary>
        public static SharedParameterDefinition LoadApparent_Estimate_L1 => _loadApparent_Estimate_L1 ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.Circuit_LoadApparent_Estimate_L1),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_ELECTRICAL_LOADS
        };

        public static SharedParameterDefinition LoadApparent_Estimate_L2 => _loadApparent_Estimate_L2 ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.Circuit_LoadApparent_Estimate_L2),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_ELECTRICAL_LOADS
        };

        public static SharedParameterDefinition LoadApparent_Estimate_L3 => _loadApparent_Estimate_L3 ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.Circuit_LoadApparent_Estimate_L3),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_ELECTRICAL_LOADS
        };

        /// <summary>
        /// Index 1 of CircuitCalculationParameters and index 3 of
        /// ElectricalEquipmentCalculationParameters.
        /// </summary>
        public static SharedParameterDefinition LoadTrue => _loadTrue ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.Circuit_LoadTrue),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_ELECTRICAL_LOADS
        };

        /// <summary>
        /// Index 2 of CircuitCalculationParameters and index 4 of
        /// ElectricalEquipmentCalculationParameters.
        /// </summary>
        public static SharedParameterDefinition LoadTrue_Estimate => _loadTrue_Estimate ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.Circuit_LoadTrue_Estimate),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_ELECTRICAL_LOADS
        };

        /// <summary>
        /// The per-line true-load estimates L1 to L3 are in no list.
        /// </summary>
        public static SharedParameterDefinition LoadTrue_Estimate_L1 => _loadTrue_Estimate_L1 ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.Circuit_LoadTrue_Estimate_L1),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_ELECTRICAL_LOADS
        };

        public static SharedParameterDefinition LoadTrue_Estimate_L2 => _loadTrue_Estimate_L2 ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.Circuit_LoadTrue_Estimate_L2),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_ELECTRICAL_LOADS
        };

        public static SharedParameterDefinition LoadTrue_Estimate_L3 => _loadTrue_Estimate_L3 ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.Circuit_LoadTrue_Estimate_L3),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_ELECTRICAL_LOADS
        };

        /// <summary>
        /// Index 0 of CircuitCommonParameters, so it heads both CableRoutingCircuitParameters and
        /// ElectricalCircuitParameters.
        /// </summary>
        public static SharedParameterDefinition Circuit_Panel => _circuit_Panel ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.Circuit_Panel),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_CONSTRAINTS
        };

        /// <summary>
        /// The Name text lists the phase codes: -1 for L, 0 for L1,L2,L3, and 1 to 3 for a single
        /// phase. The line breaks are kept as literal entity text inside the string, exactly as
        /// written.
        /// </summary>
        public static SharedParameterDefinition Circuit_Phase => _circuit_Phase ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.Circuit_Phase),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_CONSTRAINTS,
            Name = "-1 - L; &#xD&#xA0 - L1,L2,L3; &#xD&#xA1 - L1; &#xD&#xA2 - L2; &#xD&#xA3 - L3"
        };

        /// <summary>
        /// Index 9 of CircuitCalculationParameters and index 10 of
        /// ElectricalEquipmentCalculationParameters.
        /// </summary>
        public static SharedParameterDefinition PowerFactor => _powerFactor ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.Circuit_PowerFactor),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_ELECTRICAL_LOADS
        };

        /// <summary>
        /// Topology codes are 1 tree, 2 bus and 3 star, again with line breaks written as entity
        /// text.
        /// </summary>
        public static SharedParameterDefinition Circuit_Topology => _circuit_Topology ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.Circuit_Topology),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_CONSTRAINTS,
            Name = "1 - Tree (дерево); &#xD&#xA2 - Bus (шина); &#xD&#xA3 - Star (звезда)"
        };

        /// <summary>
        /// Index 10 of CircuitCalculationParameters and index 11 of
        /// ElectricalEquipmentCalculationParameters.
        /// </summary>
        public static SharedParameterDefinition VoltageDrop => _voltageDrop ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.Circuit_VoltageDrop),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_ELECTRICAL_LOADS
        };

        /// <summary>
        /// Reads Circuit_ReducingFactor and sits at index 0 of CircuitBreakerParameters.
        /// </summary>
        public static SharedParameterDefinition ReducingFactor => _reducingFactor ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.Circuit_ReducingFactor),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_ELECTRICAL_LOADS
        };

        /// <summary>
        /// In no list. Its index companion, CircuitBreaker_CurveCode_Index, is a separate
        /// definition with no display group.
        /// </summary>
        public static SharedParameterDefinition CircuitBreaker_CurveCode => _circuitBreaker_CurveCode ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.CircuitBreaker_CurveCode),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_CONSTRAINTS
        };

        /// <summary>
        /// INVALID means no display group is set. This index parameter goes alongside
        /// CircuitBreaker_CurveCode and has its own GUID.
        /// </summary>
        public static SharedParameterDefinition CircuitBreaker_CurveCode_Index => _circuitBreaker_CurveCode_Index ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.CircuitBreaker_CurveCode_Index),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.INVALID
        };

        /// <summary>
        /// Index 1 of CircuitBreakerParameters, which puts it at index 33 of
        /// ElectricalCircuitParameters (4 + 16 + 12 + 1).
        /// </summary>
        public static SharedParameterDefinition CircuitBreaker_Designation => _circuitBreaker_Designation ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.CircuitBreaker_Designation),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_CONSTRAINTS
        };

        /// <summary>
        /// The manufacturer, part-number and pole-count breaker definitions use the constraints
        /// group and are in no list.
        /// </summary>
        public static SharedParameterDefinition CircuitBreaker_Manufacturer => _circuitBreaker_Manufacturer ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.CircuitBreaker_Manufacturer),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_CONSTRAINTS
        };

        public static SharedParameterDefinition CircuitBreaker_PartNumber => _circuitBreaker_PartNumber ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.CircuitBreaker_PartNumber),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_CONSTRAINTS
        };

        public static SharedParameterDefinition CircuitBreaker_PolesNumber => _circuitBreaker_PolesNumber ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.CircuitBreaker_PolesNumber),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_CONSTRAINTS
        };

        /// <summary>
        /// No display group, same as the curve-code index.
        /// </summary>
        public static SharedParameterDefinition CircuitBreaker_PolesNumber_Index => _circuitBreaker_PolesNumber_Index ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.CircuitBreaker_PolesNumber_Index),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.INVALID
        };

        /// <summary>
        /// The RCD, sensitivity, switch-neutral and type definitions that follow are in no list and
        /// are created on demand.
        /// </summary>
        public static SharedParameterDefinition CircuitBreaker_RCD => _circuitBreaker_RCD ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.CircuitBreaker_RCD),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_CONSTRAINTS
        };

        public static SharedParameterDefinition CircuitBreaker_Sensitivity => _circuitBreaker_Sensitivity ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.CircuitBreaker_Sensitivity),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_CONSTRAINTS
        };

        public static SharedParameterDefinition CircuitBreaker_SwitchNeutral => _circuitBreaker_SwitchNeutral ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.CircuitBreaker_SwitchNeutral),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_CONSTRAINTS
        };

        public static SharedParameterDefinition CircuitBreaker_Type => _circuitBreaker_Type ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.CircuitBreaker_Type),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_CONSTRAINTS
        };

        /// <summary>
        /// Constraints group, in no list.
        /// </summary>
        public static SharedParameterDefinition DALI_Address => _dali_Address ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.DALI_Address),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_CONSTRAINTS
        };

        /// <summary>
        /// IsInstance = false makes this a type parameter, so its value is shared by every instance
        /// of the type.
        /// </summary>
        public static SharedParameterDefinition DataBase_PartNumber => _dataBase_PartNumber ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.DataBase_PartNumber),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_DATA,
            IsInstance = false
        };

        /// <summary>
        /// Hidden, with no group. It is still part of CableParameters, so it travels with the
        /// visible cable data.
        /// </summary>
        public static SharedParameterDefinition LockCableLength => _lockCableLength ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.LockCableLength),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.INVALID,
            Visible = false
        };

        /// <summary>
        /// Hidden flag with no group. Its GUID constant is named LockCircuitCalculate, with the
        /// word order reversed from the property name.
        /// </summary>
        public static SharedParameterDefinition LockCalculateCircuit => _lockCalculateCircuit ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.LockCircuitCalculate),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.INVALID,
            Visible = false
        };

        /// <summary>
        /// Hidden, yet unlike the other hidden parameters it is assigned to the constraints group.
        /// </summary>
        public static SharedParameterDefinition FilterSelector => _filterSelector ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.FilterSelector),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_CONSTRAINTS,
            Visible = false
        };

        /// <summary>
        /// The only definition here in the text group; it is in no list.
        /// </summary>
        public static SharedParameterDefinition FontSize_CableType => _fontSize_CableType ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.FontSize_CableType),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_TEXT
        };

        /// <summary>
        /// No display group, and visibility is left at whatever SharedParameterDefinition defaults
        /// to.
        /// </summary>
        public static SharedParameterDefinition Gangs => _gangs ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.Gangs),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.INVALID
        };

        /// <summary>
        /// Graphics group; reads the General_Color constant, not Color's.
        /// </summary>
        public static SharedParameterDefinition Common_Color => _common_Color ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.General_Color),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_GRAPHICS
        };

        /// <summary>
        /// A type-level definition in the data group. Unlike Common_Designation, it is in no list.
        /// </summary>
        public static SharedParameterDefinition Common_DegreeOfProtection => _common_DegreeOfProtection ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.General_DegreeOfProtection),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_DATA,
            IsInstance = false
        };

        /// <summary>
        /// Index 0 of CommonParameters and index 4 of SpecificationParameters.
        /// </summary>
        public static SharedParameterDefinition Common_Designation => _common_Designation ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.General_Designation),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_CONSTRAINTS
        };

        /// <summary>
        /// Constraints group, in no list.
        /// </summary>
        public static SharedParameterDefinition Common_FilterParameter => _common_FilterParameter ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.General_FilterParameter),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_CONSTRAINTS
        };

        /// <summary>
        /// Constraints group, in no list.
        /// </summary>
        public static SharedParameterDefinition Common_NotCount => _common_NotCount ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.General_NotCount),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_CONSTRAINTS
        };

        /// <summary>
        /// Uses the GUID from AdskCommonObligatory instead of parsing a string, so it is never
        /// parsed here and cannot throw a FormatException.
        /// </summary>
        public static SharedParameterDefinition Common_Note => _common_Note ??= new SharedParameterDefinition
        {
            Guid = AdskCommonObligatory.ADSK_Note.Guid,
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_CONSTRAINTS
        };

        /// <summary>
        /// Type parameter: the schedule group is set once per type, not per element.
        /// </summary>
        public static SharedParameterDefinition Common_ScheduleGroup => _common_ScheduleGroup ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.General_ScheduleGroup),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_CONSTRAINTS,
            IsInstance = false
        };

        /// <summary>
        /// Constraints group, in no list.
        /// </summary>
        public static SharedParameterDefinition Common_SystemName => _common_SystemName ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.General_SystemName),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_CONSTRAINTS
        };

        /// <summary>
        /// A type-level definition at index 1 of CommonParameters, and so at index 5 of
        /// SpecificationParameters. Its GUID is copied from AdskCommonObligatory, not converted
        /// here.
        /// </summary>
        public static SharedParameterDefinition Common_Unit => _common_Unit ??= new SharedParameterDefinition
        {
            Guid = AdskCommonObligatory.ADSK_Unit.Guid,
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_DATA,
            IsInstance = false
        };

        /// <summary>
        /// The weight parameter maps to ADSK_Mass_Text, the text variant of the common mass
        /// parameter.
        /// </summary>
        public static SharedParameterDefinition Common_Weight => _common_Weight ??= new SharedParameterDefinition
        {
            Guid = AdskCommonObligatory.ADSK_Mass_Text.Guid,
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_DATA,
            IsInstance = false
        };

        /// <summary>
        /// Hidden parameters from here through Ids_Reports hold internal identifiers and references
        /// rather than values shown to users.
        /// </summary>
        public static SharedParameterDefinition Icon => _icon ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.Icon),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.INVALID,
            Visible = false
        };

        /// <summary>
        /// Hidden data-group definition, read by ElectricalDevicesParameters as its last entry.
        /// </summary>
        public static SharedParameterDefinition Id => _id ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.Id),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_DATA,
            Visible = false
        };

        /// <summary>
        /// Hidden and in no list, like Id_MountingPlate and Id_Owner below.
        /// </summary>
        public static SharedParameterDefinition Id_Mounting => _id_Mounting ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.Id_Mounting),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_DATA,
            Visible = false
        };

        public static SharedParameterDefinition Id_MountingPlate => _id_MountingPlate ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.Id_MountingPlate),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_DATA,
            Visible = false
        };

        public static SharedParameterDefinition Id_Owner => _id_Owner ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.Id_Owner),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_DATA,
            Visible = false
        };

        /// <summary>
        /// Appended by both ElectricalCircuitParameters (index 35 of 36) and
        /// ElectricalEquipmentParameters (index 16 of 17) on every read. Both lists therefore hold
        /// this same object.
        /// </summary>
        public static SharedParameterDefinition Id_Ref => _id_Ref ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.Id_Ref),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_DATA,
            Visible = false
        };

        /// <summary>
        /// Hidden and in no list; a separate definition from Id_Ref.
        /// </summary>
        public static SharedParameterDefinition Id_UniqueRef => _id_UniqueRef ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.Id_UniqueRef),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_DATA,
            Visible = false
        };

        /// <summary>
        /// Hidden and at index 4 of ElectricalDevicesParameters.
        /// </summary>
        public static SharedParameterDefinition Id_ElectricalSystem => _id_ElectricalSystem ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.Id_ElectricalSystem),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_DATA,
            Visible = false
        };

        /// <summary>
        /// Index 0 of IdsCommonParameters.
        /// </summary>
        public static SharedParameterDefinition Ids_Devices => _ids_Devices ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.Ids_Devices),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_DATA,
            Visible = false
        };

        /// <summary>
        /// Hidden, yet it is the last entry of CableTraceParameterSet (index 11), not part of
        /// IdsCommonParameters.
        /// </summary>
        public static SharedParameterDefinition Ids_Refs => _ids_Refs ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.Ids_Refs),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_DATA,
            Visible = false
        };

        /// <summary>
        /// Index 1 of IdsCommonParameters.
        /// </summary>
        public static SharedParameterDefinition Ids_Reports => _ids_Reports ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.Ids_Reports),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_DATA,
            Visible = false
        };

        /// <summary>
        /// Type-level. Index 3 of IdentityParameters and of SpecificationParameters.
        /// </summary>
        public static SharedParameterDefinition Identity_Manufacturer => _identity_Manufacturer ??= new SharedParameterDefinition
        {
            Guid = AdskCommonObligatory.ADSK_Manufacturer.Guid,
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_DATA,
            IsInstance = false
        };

        /// <summary>
        /// Type-level. Index 0 of IdentityParameters, so it is the first entry of every
        /// SpecificationParameters result.
        /// </summary>
        public static SharedParameterDefinition Identity_Name => _identity_Name ??= new SharedParameterDefinition
        {
            Guid = AdskCommonObligatory.ADSK_Name.Guid,
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_DATA,
            IsInstance = false
        };

        /// <summary>
        /// Unlike the other identity entries, IsInstance is not set here, so PartNumber keeps the
        /// default instance/type setting.
        /// </summary>
        public static SharedParameterDefinition Identity_PartNumber => _identity_PartNumber ??= new SharedParameterDefinition
        {
            Guid = AdskCommonObligatory.ADSK_PartNr.Guid,
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_DATA
        };

        /// <summary>
        /// Identity_Type maps to ADSK_Mark. It is a type parameter, like the manufacturer and name
        /// entries.
        /// </summary>
        public static SharedParameterDefinition Identity_Type => _identity_Type ??= new SharedParameterDefinition
        {
            Guid = AdskCommonObligatory.ADSK_Mark.Guid,
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_DATA,
            IsInstance = false
        };

        /// <summary>
        /// Data group with the API Name text; in no list.
        /// </summary>
        public static SharedParameterDefinition ImageFront => _imageFront ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.ImageFront),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_DATA,
            Name = "BIM Electrical Design API parameter"
        };

        /// <summary>
        /// Constraints group, in no list.
        /// </summary>
        public static SharedParameterDefinition Index => _index ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.Index),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_CONSTRAINTS
        };

        /// <summary>
        /// Constraints group, in no list.
        /// </summary>
        public static SharedParameterDefinition IP_Address => _ip_Address ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.IP_Address),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_CONSTRAINTS
        };

        /// <summary>
        /// The three KNX definitions share the constraints group and are created on demand.
        /// </summary>
        public static SharedParameterDefinition KNX_Area => _knx_Area ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.KNX_Area),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_CONSTRAINTS
        };

        public static SharedParameterDefinition KNX_Device => _knx_Device ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.KNX_Device),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_CONSTRAINTS
        };

        public static SharedParameterDefinition KNX_Line => _knx_Line ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.KNX_Line),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_CONSTRAINTS
        };

        /// <summary>
        /// Data group with the API Name text; in no list.
        /// </summary>
        public static SharedParameterDefinition Language => _language ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.Language),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_DATA,
            Name = "BIM Electrical Design API parameter"
        };

        /// <summary>
        /// The Name text gives the accepted address range of 1 to 247, followed by the API
        /// description.
        /// </summary>
        public static SharedParameterDefinition Modbus_Address => _modbus_Address ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.Modbus_Address),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_CONSTRAINTS,
            Name = "1...247; &#xD&#xABIM Electrical Design API parameter"
        };

        /// <summary>
        /// Schedule-graphics group, shared only with Project_Mark and Project_Year.
        /// </summary>
        public static SharedParameterDefinition Object_Name => _object_Name ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.Object_Name),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_SCHEDULE_GRAPHICS
        };

        /// <summary>
        /// Carries the API Name text. Index 0 of ElectricalEquipmentCalculationParameters, so it is
        /// also the first entry of ElectricalEquipmentParameters.
        /// </summary>
        public static SharedParameterDefinition Panel_Name => _panel_Name ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.Panel_Name),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_CONSTRAINTS,
            Name = "BIM Electrical Design API parameter"
        };

        /// <summary>
        /// Parameter_01 through Parameter_10 are identical except for their GUIDs. All ten sit in
        /// the electrical circuiting group and carry the API description.
        /// </summary>
        public static SharedParameterDefinition Parameter_01 => _parameter_01 ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.Parameter_01),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_ELECTRICAL_CIRCUITING,
            Name = "BIM Electrical Design API parameter"
        };

        /// <summary>
        /// Same settings as Parameter_01. Fourteen definitions use the electrical-circuiting group:
        /// these ten and the four impedance definitions at the end.
        /// </summary>
        public static SharedParameterDefinition Parameter_02 => _parameter_02 ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.Parameter_02),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_ELECTRICAL_CIRCUITING,
            Name = "BIM Electrical Design API parameter"
        };

        public static SharedParameterDefinition Parameter_03 => _parameter_03 ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.Parameter_03),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_ELECTRICAL_CIRCUITING,
            Name = "BIM Electrical Design API parameter"
        };

        public static SharedParameterDefinition Parameter_04 => _parameter_04 ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.Parameter_04),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_ELECTRICAL_CIRCUITING,
            Name = "BIM Electrical Design API parameter"
        };

        public static SharedParameterDefinition Parameter_05 => _parameter_05 ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.Parameter_05),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_ELECTRICAL_CIRCUITING,
            Name = "BIM Electrical Design API parameter"
        };

        public static SharedParameterDefinition Parameter_06 => _parameter_06 ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.Parameter_06),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_ELECTRICAL_CIRCUITING,
            Name = "BIM Electrical Design API parameter"
        };

        public static SharedParameterDefinition Parameter_07 => _parameter_07 ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.Parameter_07),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_ELECTRICAL_CIRCUITING,
            Name = "BIM Electrical Design API parameter"
        };

        public static SharedParameterDefinition Parameter_08 => _parameter_08 ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.Parameter_08),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_ELECTRICAL_CIRCUITING,
            Name = "BIM Electrical Design API parameter"
        };

        public static SharedParameterDefinition Parameter_09 => _parameter_09 ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.Parameter_09),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_ELECTRICAL_CIRCUITING,
            Name = "BIM Electrical Design API parameter"
        };

        /// <summary>
        /// Last of the numbered electrical-circuiting parameters; in no list.
        /// </summary>
        public static SharedParameterDefinition Parameter_10 => _parameter_10 ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.Parameter_10),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_ELECTRICAL_CIRCUITING,
            Name = "BIM Electrical Design API parameter"
        };

        /// <summary>
        /// Schedule-graphics group, in no list.
        /// </summary>
        public static SharedParameterDefinition Project_Mark => _project_Mark ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.Project_Mark),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_SCHEDULE_GRAPHICS
        };

        /// <summary>
        /// Schedule-graphics group, in no list.
        /// </summary>
        public static SharedParameterDefinition Project_Year => _project_Year ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.Project_Year),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_SCHEDULE_GRAPHICS
        };

        /// <summary>
        /// Cable tray/conduit group. ElectricalCircuitParameters appends it at index 34, just
        /// before Id_Ref.
        /// </summary>
        public static SharedParameterDefinition Rooms => _rooms ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.Rooms),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_CABLE_TRAY_CONDUIT_PARAMETERS
        };

        /// <summary>
        /// Cable tray/conduit group, yet it ends ElectricalEquipmentCalculationParameters at index
        /// 15.
        /// </summary>
        public static SharedParameterDefinition Scheme_Notes => _scheme_Notes ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.Scheme_Notes),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_CABLE_TRAY_CONDUIT_PARAMETERS
        };

        /// <summary>
        /// Constraints group, in no list.
        /// </summary>
        public static SharedParameterDefinition SelectById => _selectById ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.SelectById),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_CONSTRAINTS
        };

        /// <summary>
        /// Data group; index 2 of ElectricalDevicesParameters.
        /// </summary>
        public static SharedParameterDefinition ServiceType => _serviceType ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.ServiceType),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_DATA
        };

        /// <summary>
        /// Constraints group, in no list.
        /// </summary>
        public static SharedParameterDefinition Sheets_Count => _sheets_Count ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.Sheets_Count),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_CONSTRAINTS
        };

        /// <summary>
        /// The only size definition that converts a SytaDorGuids constant; the other seven copy
        /// AdskSise GUIDs.
        /// </summary>
        public static SharedParameterDefinition Size_CenterDistance => _size_CenterDistance ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.Size_CenterDistance),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_GEOMETRY
        };

        /// <summary>
        /// The size GUIDs come from AdskSise. That type name is used exactly as it is declared.
        /// </summary>
        public static SharedParameterDefinition Size_Depth => _size_Depth ??= new SharedParameterDefinition
        {
            Guid = AdskSise.ADSK_Size_Depth.Guid,
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_GEOMETRY
        };

        /// <summary>
        /// Geometry group with an AdskSise GUID. Like every size definition, it is in no list.
        /// </summary>
        public static SharedParameterDefinition Size_Diameter => _size_Diameter ??= new SharedParameterDefinition
        {
            Guid = AdskSise.ADSK_Size_Diameter.Guid,
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_GEOMETRY
        };

        public static SharedParameterDefinition Size_Height => _size_Height ??= new SharedParameterDefinition
        {
            Guid = AdskSise.ADSK_Size_Height.Guid,
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_GEOMETRY
        };

        public static SharedParameterDefinition Size_Length => _size_Length ??= new SharedParameterDefinition
        {
            Guid = AdskSise.ADSK_Size_Length.Guid,
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_GEOMETRY
        };

        public static SharedParameterDefinition Size_Radius => _size_Radius ??= new SharedParameterDefinition
        {
            Guid = AdskSise.ADSK_Size_Radius.Guid,
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_GEOMETRY
        };

        public static SharedParameterDefinition Size_Thickness => _size_Thickness ??= new SharedParameterDefinition
        {
            Guid = AdskSise.ADSK_Size_Thickness.Guid,
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_GEOMETRY
        };

        /// <summary>
        /// Last of the AdskSise-backed size definitions.
        /// </summary>
        public static SharedParameterDefinition Size_Width => _size_Width ??= new SharedParameterDefinition
        {
            Guid = AdskSise.ADSK_Size_Width.Guid,
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_GEOMETRY
        };

        /// <summary>
        /// The only definition that sets Visible = true explicitly. It has no display group and is
        /// part of CommonParameters.
        /// </summary>
        public static SharedParameterDefinition SortingParameter => _sortingParameter ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.SortingParameter),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.INVALID,
            Visible = true
        };

        /// <summary>
        /// Resistance and reactance, including the zero-sequence values, are in no set above. They
        /// are reachable only through these properties.
        /// </summary>
        public static SharedParameterDefinition R_Resistance => _r_Resistance ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.R_Resistance),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_ELECTRICAL_CIRCUITING
        };

        /// <summary>
        /// Electrical-circuiting group, created only on a direct read.
        /// </summary>
        public static SharedParameterDefinition X_Reactance => _x_Reactance ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.X_Reactance),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_ELECTRICAL_CIRCUITING
        };

        /// <summary>
        /// Zero-sequence resistance, in the electrical-circuiting group and in no list.
        /// </summary>
        public static SharedParameterDefinition R0_Resistance_ZeroSequence => _r0_Resistance_ZeroSequence ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.R0_Resistance_ZeroSequence),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_ELECTRICAL_CIRCUITING
        };

        /// <summary>
        /// Zero-sequence reactance, the last definition declared; in the electrical-circuiting
        /// group and in no list.
        /// </summary>
        public static SharedParameterDefinition X0_Reactance_ZeroSequence => _x0_Reactance_ZeroSequence ??= new SharedParameterDefinition
        {
            Guid = new Guid(SytaDorGuids.X0_Reactance_ZeroSequence),
            BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.PG_ELECTRICAL_CIRCUITING
        };
    }
}
