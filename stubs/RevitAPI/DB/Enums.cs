// Stand-in for Revit's API: enumerations the add-in names, with Revit's integer values.
namespace Autodesk.Revit.DB
{
    /// <summary>
    /// Each enumeration here has only a few of the members Revit's enumeration has, so a member
    /// Revit defines may be missing here.
    /// </summary>
    public enum DisplayUnitType
    {
        DUT_UNDEFINED = -2,
        DUT_METERS = 0,
        DUT_MILLIMETERS = 2,
        DUT_WATTS = 39,
        DUT_VOLTS = 72,
        DUT_VOLT_AMPERES = 84,
        DUT_OHM_METERS = 230
    }

    public enum ParameterType
    {
        Invalid = 0,
        Text = 1,
        Integer = 2,
        Number = 3,
        Length = 4,
        Angle = 7,
        YesNo = 10,
        ElectricalCurrent = 33,
        ElectricalPotential = 34,
        ElectricalPower = 38,
        ElectricalApparentPower = 40
    }

    public enum BuiltInParameterGroup
    {
        INVALID = -1,
        PG_CABLE_TRAY_CONDUIT_PARAMETERS = -5000265,
        PG_SCHEDULE_GRAPHICS = -5000264,
        PG_DATA = -5000210,
        PG_ELECTRICAL_CIRCUITING = -5000209,
        PG_ELECTRICAL_LOADS = -5000162,
        PG_TEXT = -5000160,
        PG_CONSTRAINTS = -5000156,
        PG_GRAPHICS = -5000145,
        PG_GEOMETRY = -5000143
    }

    public enum BuiltInParameter
    {
        INVALID = -1,
        WALL_ATTR_ROOM_BOUNDING = -1001008,
        ALL_MODEL_MARK = -1001203,
        ALL_MODEL_MANUFACTURER = -1002002,
        SYMBOL_MODEL_NAME = -1002003,
        ELEMENT_IS_CUTTING = -1152361,
        FAMILY_SHARED = -1002055,
        IS_VISIBLE_PARAM = -1012101,
        FAMILY_CONTENT_PART_TYPE = -1140400,
        SYMBOL_FAMILY_AND_TYPE_NAMES_PARAM = -1002050,
        // Electrical and cable-routing parameters (placeholder values)
        CURVE_ELEM_LENGTH = -1190001,
        RBE_VOLTAGE_VALUE = -1190002,
        RBS_CTC_SERVICE_TYPE = -1190003,
        RBS_ELEC_APPARENT_LOAD = -1190004,
        RBS_ELEC_APPARENT_LOAD_PHASE_A = -1190005,
        RBS_ELEC_APPARENT_LOAD_PHASE_B = -1190006,
        RBS_ELEC_APPARENT_LOAD_PHASE_C = -1190007,
        RBS_ELEC_CIRCUIT_NOTES = -1190008,
        RBS_ELEC_CIRCUIT_RATING_PARAM = -1190009,
        RBS_ELEC_CIRCUIT_TYPE = -1190010,
        RBS_ELEC_DISTRIBUTION_SYSTEM = -1190011,
        RBS_ELEC_LOAD_CLASSIFICATION_PARAM = -1190012,
        RBS_ELEC_NUMBER_OF_POLES = -1190013,
        RBS_ELEC_POWER_FACTOR = -1190014,
        RBS_ELEC_SECONDARY_DIST_SYS = -1190015,
        RBS_VOLTAGE_VALUE = RBE_VOLTAGE_VALUE,
        FLOOR_HEIGHTABOVELEVEL_PARAM = -1001254,
        PANEL_CONFIGURATION = -1140222,
        ALL_MODEL_INSTANCE_COMMENTS = -1010106,
        RBS_ELEC_CIRCUIT_NAME = -1140156,
        SHEET_WIDTH = -1005001,
        SHEET_HEIGHT = -1005002,
        // Used by the add-in's updaters and room copying (placeholder values)
        INSTANCE_FREE_HOST_OFFSET_PARAM = -1190101,
        ROOM_NAME = -1190102,
        LEVEL_IS_BUILDING_STORY = -1190103
    }

    public enum BuiltInCategory
    {
        INVALID = -1,
        OST_Floors = -2000032,
        OST_GenericAnnotation = -2000150,
        OST_GenericModel = -2000151,
        OST_Rooms = -2000160,
        OST_Levels = -2000240,
        OST_TitleBlocks = -2000280,
        OST_ElectricalEquipment = -2001040,
        OST_ElectricalFixtures = -2001060,
        OST_LightingFixtures = -2001120,
        OST_MechanicalEquipment = -2001140,
        OST_RvtLinks = -2001352,
        OST_MEPSpaces = -2003600,
        OST_ElectricalCircuit = -2008037,
        OST_TelephoneDevices = -2008075,
        OST_NurseCallDevices = -2008077,
        OST_SecurityDevices = -2008079,
        OST_CommunicationDevices = -2008081,
        OST_DataDevices = -2008083,
        OST_FireAlarmDevices = -2008085,
        OST_LightingDevices = -2008087,
        OST_SwitchSystem = -2008099,
        OST_CableTrayFitting = -2008126,
        OST_ConduitFitting = -2008128,
        OST_CableTray = -2008130,
        OST_Conduit = -2008132,
        OST_ElectricalLoadClassifications = -2008184,
        OST_ElectricalDemandFactorDefinitions = -2008186,
        OST_Sheets = -2003100,
        OST_Grids = -2000220,
        OST_SectionBox = -2000301
    }

    public enum StorageType
    {
        None = 0,
        Integer = 1,
        Double = 2,
        String = 3,
        ElementId = 4
    }
}
