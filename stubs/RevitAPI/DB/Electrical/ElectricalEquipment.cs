// Stand-in for Revit's API: ElectricalEquipment, the MEP model of a panel with its distribution system.
namespace Autodesk.Revit.DB.Electrical
{
    public class ElectricalEquipment : MEPModel
    {
        public DistributionSysType DistributionSystem { get; set; }
    }
}
