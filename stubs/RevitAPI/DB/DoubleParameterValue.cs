// Stand-in for Revit's API: DoubleParameterValue.
namespace Autodesk.Revit.DB
{
    public class DoubleParameterValue : ParameterValue
    {
        public DoubleParameterValue(double value)
        {
            Value = value;
        }

        public double Value { get; set; }
    }
}
