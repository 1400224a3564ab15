// Stand-in for Revit's API: ScheduleDefinition, the fields, filters and sorting of a schedule.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class ScheduleDefinition
    {
        private readonly List<ScheduleField> _fields = new List<ScheduleField>();
        private IList<ScheduleFilter> _filters = new List<ScheduleFilter>();
        private IList<ScheduleSortGroupField> _sortGroupFields = new List<ScheduleSortGroupField>();

        internal ScheduleDefinition(ElementId categoryId)
        {
            CategoryId = categoryId;
        }

        public ElementId CategoryId { get; }

        public bool IsItemized { get; set; } = true;

        public ScheduleField AddField(ScheduleFieldType fieldType) => AddField(fieldType, ElementId.InvalidElementId);

        /// <summary>
        /// Adds any field without checks; Revit throws for a field the schedule cannot take.
        /// </summary>
        public ScheduleField AddField(ScheduleFieldType fieldType, ElementId parameterId)
        {
            var field = new ScheduleField(new ScheduleFieldId(_fields.Count), fieldType, parameterId);
            _fields.Add(field);
            return field;
        }

        public int GetFieldCount() => _fields.Count;

        public ScheduleField GetField(int index) => _fields[index];

        /// <summary>
        /// No check on the filters here, unlike Revit, which rejects invalid ones.
        /// </summary>
        public void SetFilters(IList<ScheduleFilter> filters) => _filters = filters.ToList();

        public IList<ScheduleFilter> GetFilters() => _filters.ToList();

        public void SetSortGroupFields(IList<ScheduleSortGroupField> fields) => _sortGroupFields = fields.ToList();

        public IList<ScheduleSortGroupField> GetSortGroupFields() => _sortGroupFields.ToList();
    }
}
