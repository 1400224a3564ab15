// Stand-in for Revit's API: UnitUtils, converting between Revit's internal units (feet based) and the few units the add-in names.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public static class UnitUtils
    {
        // Internal value of one display unit: lengths are kept in feet, so power, potential and
        // resistivity carry the metre-to-foot factor of their dimensions.
        private static readonly Dictionary<ForgeTypeId, double> Factors = new Dictionary<ForgeTypeId, double>
        {
            [UnitTypeId.Meters] = 1 / 0.3048,
            [UnitTypeId.Millimeters] = 1 / 304.8,
            [UnitTypeId.Watts] = 1 / (0.3048 * 0.3048),
            [UnitTypeId.VoltAmperes] = 1 / (0.3048 * 0.3048),
            [UnitTypeId.Volts] = 1 / (0.3048 * 0.3048),
            [UnitTypeId.OhmMeters] = 1 / (0.3048 * 0.3048 * 0.3048)
        };

        private static readonly Dictionary<DisplayUnitType, ForgeTypeId> UnitTypeIds = new Dictionary<DisplayUnitType, ForgeTypeId>
        {
            [DisplayUnitType.DUT_METERS] = UnitTypeId.Meters,
            [DisplayUnitType.DUT_MILLIMETERS] = UnitTypeId.Millimeters,
            [DisplayUnitType.DUT_WATTS] = UnitTypeId.Watts,
            [DisplayUnitType.DUT_VOLT_AMPERES] = UnitTypeId.VoltAmperes,
            [DisplayUnitType.DUT_VOLTS] = UnitTypeId.Volts,
            [DisplayUnitType.DUT_OHM_METERS] = UnitTypeId.OhmMeters
        };

        public static double ConvertFromInternalUnits(double value, ForgeTypeId unitTypeId) => value / Factor(unitTypeId);

        public static double ConvertToInternalUnits(double value, ForgeTypeId unitTypeId) => value * Factor(unitTypeId);

        public static double ConvertFromInternalUnits(double value, DisplayUnitType displayUnitType) => value / Factor(GetUnitTypeId(displayUnitType));

        public static double ConvertToInternalUnits(double value, DisplayUnitType displayUnitType) => value * Factor(GetUnitTypeId(displayUnitType));

        internal static ForgeTypeId GetUnitTypeId(DisplayUnitType displayUnitType) =>
            UnitTypeIds.TryGetValue(displayUnitType, out var unitTypeId) ? unitTypeId : new ForgeTypeId();

        private static double Factor(ForgeTypeId unitTypeId) => unitTypeId != null && Factors.TryGetValue(unitTypeId, out var factor) ? factor : 1;
    }
}
