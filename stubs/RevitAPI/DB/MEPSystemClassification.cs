// Stand-in for Revit's API: MEPSystemClassification, the electrical classifications with Revit's values.
namespace Autodesk.Revit.DB
{
    public enum MEPSystemClassification
    {
        UndefinedSystemClassification = 0,
        DataCircuit = 5,
        PowerCircuit = 6,
        Telephone = 9,
        Security = 10,
        FireAlarm = 11,
        NurseCall = 12,
        Controls = 13,
        Communication = 14,
        PowerBalanced = 30,
        PowerUnBalanced = 31,
        CableTrayConduit = 32
    }
}
