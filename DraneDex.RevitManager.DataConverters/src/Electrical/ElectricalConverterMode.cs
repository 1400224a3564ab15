/*
 * Enumerates six electrical conversion modes, from gathering all data to loading load
 * classifications only.
 */
namespace DraneDex.RevitManager.DataConverters.Electrical
{
    public enum ElectricalConverterMode
    {
        GetAllData,
        GetAllDataAndCalculate,
        GetOneBranchDataAndCalculate,
        GetTraceData,
        GetCableLengthCalculateData,
        LoadClassifications
    }
}
