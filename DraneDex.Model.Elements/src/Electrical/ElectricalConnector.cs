using DraneDex.Model.Interfaces.Electrical.Enums;
using DraneDex.Model.Interfaces.Geometry;

namespace DraneDex.Model.Elements.Electrical
{
    /// <summary>
    /// Electrical connector of a family: its system type and location.
    /// </summary>
    public class ElectricalConnector
    {
        public SytaDorElectricalSystemType SystemType { get; set; }

        public IPoint Point { get; set; }
    }
}
