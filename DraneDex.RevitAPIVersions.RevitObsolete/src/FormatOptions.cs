/*
 * Sets the display units of the given FormatOptions to meters, changing the passed object in
 * place.
 */
namespace DraneDex.RevitAPIVersions.RevitObsolete
{
    using Autodesk.Revit.DB;

    public class FormatOptions
    {
        public static void SetMetersAsDisplayUnitType(Autodesk.Revit.DB.FormatOptions formatOptions)
        {
            formatOptions.DisplayUnits = DisplayUnitType.DUT_METERS;
        }
    }
}
