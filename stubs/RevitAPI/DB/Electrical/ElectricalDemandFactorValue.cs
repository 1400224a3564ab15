// Stand-in for Revit's API: ElectricalDemandFactorValue, one band of a demand factor.
namespace Autodesk.Revit.DB.Electrical
{
    public class ElectricalDemandFactorValue
    {
        public ElectricalDemandFactorValue(double minRange, double maxRange, double factor)
        {
            MinRange = minRange;
            MaxRange = maxRange;
            Factor = factor;
        }

        public double MinRange { get; set; }

        public double MaxRange { get; set; }

        public double Factor { get; set; }
    }
}
