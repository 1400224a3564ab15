// Stand-in for Revit's API: IntegerParameterValue.
namespace Autodesk.Revit.DB
{
    public class IntegerParameterValue : ParameterValue
    {
        public IntegerParameterValue(int value)
        {
            Value = value;
        }

        public int Value { get; set; }
    }
}
