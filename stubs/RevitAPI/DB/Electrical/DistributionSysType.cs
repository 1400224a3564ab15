// Stand-in for Revit's API: DistributionSysType, a distribution system with its phases and voltages.
namespace Autodesk.Revit.DB.Electrical
{
    public class DistributionSysType : ElementType
    {
        public ElectricalPhase ElectricalPhase { get; set; }

        public VoltageType VoltageLineToGround { get; set; }

        public VoltageType VoltageLineToLine { get; set; }
    }
}
