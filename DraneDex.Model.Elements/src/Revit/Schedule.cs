using System.Collections.Generic;
using System.Linq;
using DraneDex.Model.Elements.Common;
using DraneDex.Model.Interfaces.Common;

namespace DraneDex.Model.Elements.Revit
{
    /// <summary>
    /// A schedule view; its report counts as made once a sheet shows it.
    /// </summary>
    public class Schedule : Element, ISchedule
    {
        public Schedule(int id, string name) : base(id, name)
        {
            SheetInstanceIds = new List<int>();
        }

        public List<int> SheetInstanceIds { get; }
        public bool IsReportCreated => SheetInstanceIds.Any();
        public string IdsReportsAsString { get; set; }
    }
}
