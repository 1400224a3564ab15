using System.Collections.Generic;
using DraneDex.Model.Interfaces.Common;

namespace DraneDex.Model.Elements.Reports
{
    /// <summary>
    /// One line of a schedule as a report row: its index in the schedule and its cells.
    /// </summary>
    public class ScheduleItem
    {
        public ScheduleItem(IElement owner, int id, List<string> values)
        {
            Owner = owner;
            Id = id;
            Values = values;
        }

        public IElement Owner { get; }
        public int Id { get; }
        public List<string> Values { get; }
    }
}
