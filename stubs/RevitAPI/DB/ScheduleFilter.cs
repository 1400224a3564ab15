// Stand-in for Revit's API: ScheduleFilter, a condition on a field's value.
namespace Autodesk.Revit.DB
{
    public class ScheduleFilter
    {
        public ScheduleFilter(ScheduleFieldId fieldId, ScheduleFilterType filterType, string value)
        {
            FieldId = fieldId;
            FilterType = filterType;
            Value = value;
        }

        public ScheduleFieldId FieldId { get; set; }

        public ScheduleFilterType FilterType { get; set; }

        public string Value { get; }
    }
}
