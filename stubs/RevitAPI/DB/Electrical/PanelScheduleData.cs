// Stand-in for Revit's API: PanelScheduleData, the circuit table of a panel schedule or its template.
namespace Autodesk.Revit.DB.Electrical
{
    public class PanelScheduleData
    {
        public PanelConfiguration PanelConfiguration { get; internal set; }

        public PanelSchedulePhaseLoadType PhaseLoadType { get; private set; } = PanelSchedulePhaseLoadType.LoadsByPhase;

        public int NumberOfSlots { get; private set; } = 42;

        public bool PhasesAsCurrents { get; private set; }

        public void UpdateCircuitTableForTemplate(PanelSchedulePhaseLoadType newType, int nNumSlots, bool bPhasesAsCurrents)
        {
            PhaseLoadType = newType;
            NumberOfSlots = nNumSlots;
            PhasesAsCurrents = bPhasesAsCurrents;
        }

        internal PanelScheduleData Copy() => (PanelScheduleData)MemberwiseClone();
    }
}
