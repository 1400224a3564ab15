/*
 * Converts between Revit's internal units and fixed display units: millimeters, watts, volts,
 * volt-amperes and ohm meters. One further conversion uses a parameter's own display unit type.
 * Every method forwards to Revit's UnitUtils with a display unit type chosen here.
 */
namespace DraneDex.RevitAPIVersions.RevitObsolete
{
    using Autodesk.Revit.DB;

    public class UnitUtils
    {
        public static double ConvertFromInternalUnitsToMillimeters(double value)
        {
            // Internal length is in feet, so an input of 1 returns 304.8.
            return Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(value, DisplayUnitType.DUT_MILLIMETERS);
        }

        public static double ConvertFromInternalUnitsToOhmMeters(double value)
        {
            return Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(value, DisplayUnitType.DUT_OHM_METERS);
        }

        public static double ConvertFromInternalUnitsToVoltAmperes(double value)
        {
            return Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(value, DisplayUnitType.DUT_VOLT_AMPERES);
        }

        public static double ConvertFromInternalUnitsToVolts(double value)
        {
            return Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(value, DisplayUnitType.DUT_VOLTS);
        }

        public static double ConvertFromInternalUnitsToWatts(double value)
        {
            return Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(value, DisplayUnitType.DUT_WATTS);
        }

        public static double ConvertToInternalUnits(double value, Parameter targetParameter)
        {
            // The unit comes from the target parameter, so the same input converts differently for
            // a length parameter than for a power parameter. targetParameter must be non-null.
            return Autodesk.Revit.DB.UnitUtils.ConvertToInternalUnits(value, targetParameter.DisplayUnitType);
        }

        public static double ConvertToInternalUnitsFromMillimeters(double value)
        {
            return Autodesk.Revit.DB.UnitUtils.ConvertToInternalUnits(value, DisplayUnitType.DUT_MILLIMETERS);
        }

        public static double ConvertToInternalUnitsFromWatts(double value)
        {
            return Autodesk.Revit.DB.UnitUtils.ConvertToInternalUnits(value, DisplayUnitType.DUT_WATTS);
        }
    }
}
