/*
 * Sets a format options object in place so that it shows its values in meters.
 */
using Autodesk.Revit.DB;

namespace DraneDex.RevitAPIVersions.RevitRelevant
{
    public class FormatOptions
    {
        public static void SetMetersAsUnitType(Autodesk.Revit.DB.FormatOptions formatOptions)
        {
            formatOptions.SetUnitTypeId(UnitTypeId.Meters);
        }
    }
}
