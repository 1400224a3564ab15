using DraneDex.Model.Interfaces.Common;
using System.Collections.Generic;

namespace DraneDex.Model.Interfaces.Controllers
{
    /// <summary>
    /// Read-only access to the schedules.
    /// </summary>
    public interface ISchedulesData
    {
        /// <summary>
        /// Gets all electrical schedules.
        /// </summary>
        List<ISchedule> Schedules { get; }
    }
}
