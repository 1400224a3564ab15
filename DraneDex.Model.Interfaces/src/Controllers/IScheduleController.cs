/*
 * Contract that exposes the electrical schedules and three factory methods, one each for the
 * default specification, panels specification and default cables schedules, each returning the new
 * ISchedule.
 */
using DraneDex.Model.Interfaces.Common;
using System.Collections.Generic;

namespace DraneDex.Model.Interfaces.Controllers
{
    public interface IScheduleController
    {
        /// <summary>
        /// Gets all electrical schedules.
        /// </summary>
        List<ISchedule> Schedules { get; }

        ISchedule CreateDefaultSpecificationSchedule();
        ISchedule CreatePanelsSpecificationSchedule();

        ISchedule CreateDefaultCablesSchedule();
    }
}
