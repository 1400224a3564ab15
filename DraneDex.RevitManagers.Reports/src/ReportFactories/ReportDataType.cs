/*
 * Names three kinds of report data.
 */
namespace DraneDex.RevitManagers.Reports.ReportFactories
{
    public enum ReportDataType
    {
        /// <summary>
        /// Value zero, so default(ReportDataType) is Data.
        /// </summary>
        Data,
        GroupHeader,
        Empty
    }
}
