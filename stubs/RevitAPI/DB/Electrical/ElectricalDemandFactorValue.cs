// Stand-in for Revit's API: ElectricalDemandFactorValue, one row (range and factor) of a demand factor definition.
namespace Autodesk.Revit.DB.Electrical
{
    public class ElectricalDemandFactorValue
    {
        public ElectricalDemandFactorValue()
        {
        }

        public ElectricalDemandFactorValue(double minRange, double maxRange, double factor)
        {
            MinRange = minRange;
            MaxRange = maxRange;
            Factor = factor;
        }

        public double MinRange { get; set; }

        public double MaxRange { get; set; }

        public double Factor { get; set; } = 1;
    }
}
