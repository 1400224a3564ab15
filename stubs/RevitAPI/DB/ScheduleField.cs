// Stand-in for Revit's API: ScheduleField, a column of a schedule keeping its parameter, visibility and format.
namespace Autodesk.Revit.DB
{
    public class ScheduleField
    {
        private FormatOptions _formatOptions = new FormatOptions();

        internal ScheduleField(ScheduleFieldId fieldId, ScheduleFieldType fieldType, ElementId parameterId)
        {
            FieldId = fieldId;
            FieldType = fieldType;
            ParameterId = parameterId;
        }

        public ScheduleFieldId FieldId { get; }

        public ScheduleFieldType FieldType { get; }

        public ElementId ParameterId { get; }

        public bool IsHidden { get; set; }

        public FormatOptions GetFormatOptions() => _formatOptions;

        public void SetFormatOptions(FormatOptions formatOptions) => _formatOptions = formatOptions;
    }
}
