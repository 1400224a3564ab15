/*
 * Describes a kind of power panel enclosure: its panel type and name, fixed at construction, plus
 * a current range, its model names and option flags. It only stores these values and raises no
 * notifications.
 */
using System.Collections.Generic;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Electrical.Enums;

namespace DraneDex.Model.Elements.Electrical
{
    /// <summary>
    /// A kind of power panel enclosure with the range of currents it covers and its models.
    /// </summary>
    public class PowerCabinetMode : IPowerCabinetMode
    {
        public PowerCabinetMode(PowerElectricalPanelType powerElectricalPanelType, string name)
        {
            PowerElectricalPanelType = powerElectricalPanelType;
            Name = name;
        }

        public string Name { get; }

        public PowerElectricalPanelType PowerElectricalPanelType { get; set; }

        public int MinCurrent { get; set; }

        public int MaxCurrent { get; set; }

        public List<string> Models { get; set; } = new List<string>();

        /// <summary>
        /// Rebuilt on every read; models "A" and "B" give "A, B".
        /// </summary>
        public string ModelsAsString => string.Join(", ", Models);

        public bool AutomaticReserveEntry { get; set; }

        public bool BusOrCable { get; set; }

        public bool FloorOrWall { get; set; }

        public bool SurfaceOrFlush { get; set; }
    }
}
