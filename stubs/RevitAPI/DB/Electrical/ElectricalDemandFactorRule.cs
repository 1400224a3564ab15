// Stand-in for Revit's API: ElectricalDemandFactorRule, how a demand factor applies its values.
namespace Autodesk.Revit.DB.Electrical
{
    public enum ElectricalDemandFactorRule
    {
        Constant = 0,
        QuantityTable = 1,
        LoadTable = 2,
        QuantityTablePerPortion = 3,
        LoadTablePerPortion = 4
    }
}
