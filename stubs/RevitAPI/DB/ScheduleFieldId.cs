// Stand-in for Revit's API: ScheduleFieldId, a field's id in its schedule, compared by value.
namespace Autodesk.Revit.DB
{
    public class ScheduleFieldId
    {
        public ScheduleFieldId(int id)
        {
            IntegerValue = id;
        }

        public int IntegerValue { get; }

        public override bool Equals(object obj) => obj is ScheduleFieldId other && other.IntegerValue == IntegerValue;

        public override int GetHashCode() => IntegerValue;
    }
}
