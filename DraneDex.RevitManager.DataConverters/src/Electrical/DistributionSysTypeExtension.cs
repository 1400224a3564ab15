/*
 * Reads a distribution system's line-to-ground voltage in Revit internal units. If that is absent
 * it falls back to line-to-line divided by √3, and to 0 when neither is set or the system is null.
 */
namespace DraneDex.RevitManager.DataConverters.Electrical
{
    using Autodesk.Revit.DB;
    using Autodesk.Revit.DB.Electrical;
    using System;

    public static class DistributionSysTypeExtension
    {
        public static double GetInternalVoltageLineToGround(this DistributionSysType distributionSystem)
        {
            var voltageLineToGround = distributionSystem?.VoltageLineToGround
                ?.get_Parameter(BuiltInParameter.RBE_VOLTAGE_VALUE)?.AsDouble();
            var voltageLineToLine = distributionSystem?.VoltageLineToLine
                ?.get_Parameter(BuiltInParameter.RBE_VOLTAGE_VALUE)?.AsDouble();
            // The division by √3 applies only when line-to-ground is null; for example, a
            // line-to-line value of 400 alone gives about 230.94.
            return (voltageLineToGround ?? voltageLineToLine / Math.Sqrt(3)) ?? 0;
        }
    }
}
