/*
 * Supplies a fixed in-memory list of schedules so IScheduleController works without a Revit
 * document, while every creation method returns null instead of producing a schedule. The list is
 * built once in the constructor and exposed through a getter-only property, so the instance never
 * changes but callers can still change its contents.
 */
using DraneDex.Model.Elements.Revit;
using DraneDex.Model.Interfaces.Common;
using DraneDex.Model.Interfaces.Controllers;
using System.Collections.Generic;

namespace DraneDex.Controllers.NonRevit
{
    public class NonRevitScheduleController : IScheduleController
    {
        public NonRevitScheduleController()
        {
            // Ids are not listed in ascending order (3 before 2, 7 before 6), so callers receive
            // this exact order unless they sort it themselves.
            Schedules = new List<ISchedule>
            {
                new Schedule(0, "Schedule Schedule Schedule Schedule 0"),
                new Schedule(1, "Schedule Schedule Schedule Schedule 1"),
                new Schedule(3, "Schedule 3"),
                new Schedule(2, "Schedule 2"),
                new Schedule(4, "Schedule 4"),
                new Schedule(5, "Schedule 5"),
                new Schedule(7, "Schedule 7"),
                new Schedule(6, "Schedule 6")
            };
        }

        /// <summary> Cписок существующих спецификаций </summary>
        public List<ISchedule> Schedules { get; }

        /// <summary> Создать стандартную спецификацию </summary>
        public ISchedule CreateDefaultSpecificationSchedule()
        {
            // Returns null, so callers must handle a missing schedule.
            return null;
        }

        /// <summary> Создать стандартную спецификацию панелей </summary>
        public ISchedule CreatePanelsSpecificationSchedule()
        {
            return null;
        }

        /// <summary> Создать стандартную спецификацию кабелей </summary>
        public ISchedule CreateDefaultCablesSchedule()
        {
            return null;
        }
    }
}
