// Stand-in for Revit's API: ElectricalDemandFactorRule, how a demand factor definition reads its values, with Revit's values.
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
