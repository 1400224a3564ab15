namespace DraneDex.Model.Interfaces.Common
{
    using System.Collections.Generic;
    using DraneDex.Model.Interfaces.Reports;

    /// <summary>
    /// Interface for a Schedule of Revit
    /// </summary>
    public interface ISchedule : IReportableElement
    {
        /// <summary>
        /// Ids of sheet instances on which this schedule is placed.
        /// </summary>
        List<int> SheetInstanceIds { get; }

        bool IsReportCreated { get; }
    }
}
