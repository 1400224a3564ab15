/*
 * Converts numbers between Revit's internal units and fixed units (millimeters, ohm meters,
 * volt-amperes, volts, watts) or a parameter's own unit. Each method is a single call to the Revit
 * unit utility.
 */
using Autodesk.Revit.DB;

namespace DraneDex.RevitAPIVersions.RevitRelevant
{
    public class UnitUtils
    {
        /// <summary>
        /// Internal length is in feet, so 1.0 returns 304.8.
        /// </summary>
        public static double ConvertFromInternalUnitsToMillimeters(double value)
        {
            return Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(value, UnitTypeId.Millimeters);
        }

        public static double ConvertFromInternalUnitsToOhmMeters(double value)
        {
            return Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(value, UnitTypeId.OhmMeters);
        }

        public static double ConvertFromInternalUnitsToVoltAmperes(double value)
        {
            return Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(value, UnitTypeId.VoltAmperes);
        }

        public static double ConvertFromInternalUnitsToVolts(double value)
        {
            return Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(value, UnitTypeId.Volts);
        }

        public static double ConvertFromInternalUnitsToWatts(double value)
        {
            return Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(value, UnitTypeId.Watts);
        }

        /// <summary>
        /// Reads value in the unit that the target parameter reports from GetUnitTypeId. A
        /// parameter shown in millimeters turns 304.8 into 1.0 foot.
        /// </summary>
        public static double ConvertToInternalUnits(double value, Parameter targetParameter)
        {
            return Autodesk.Revit.DB.UnitUtils.ConvertToInternalUnits(value, targetParameter.GetUnitTypeId());
        }

        /// <summary>
        /// This is the inverse of the millimeter conversion above: 304.8 gives 1.0.
        /// </summary>
        public static double ConvertToInternalUnitsFromMillimeters(double value)
        {
            return Autodesk.Revit.DB.UnitUtils.ConvertToInternalUnits(value, UnitTypeId.Millimeters);
        }

        public static double ConvertToInternalUnitsFromWatts(double value)
        {
            return Autodesk.Revit.DB.UnitUtils.ConvertToInternalUnits(value, UnitTypeId.Watts);
        }
    }
}
