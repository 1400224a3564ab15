// Stand-in for Revit's API: PanelSchedulePhaseLoadType, the layout of a panel schedule's phase load columns.
namespace Autodesk.Revit.DB.Electrical
{
    public enum PanelSchedulePhaseLoadType
    {
        NoLoadInformation = 0,
        LoadsByPhaseInSplitColumns = 1,
        MirroredPhaseColumns = 2,
        LoadsByPhaseInSharedColumns = 3,
        LoadsByPhase = 4,
        TotalLoadOnlyPerCircuit = 5,
        SeperatePhaseLoadsPerCircuit = 6
    }
}
