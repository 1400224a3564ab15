/*
 * Describes one power cabinet mode: the panel type it applies to, an integer current range from
 * MinCurrent to MaxCurrent, the model names it lists, and four yes/no options.
 */
using System.Collections.Generic;
using DraneDex.Model.Interfaces.Electrical.Enums;

namespace DraneDex.Model.Interfaces.Electrical
{
    public interface IPowerCabinetMode
    {
        PowerElectricalPanelType PowerElectricalPanelType { get; set; }
        int MinCurrent { get; set; }
        int MaxCurrent { get; set; }
        List<string> Models { get; set; }
        /// <summary>
        /// Read-only text form of Models.
        /// </summary>
        string ModelsAsString { get; }
        bool AutomaticReserveEntry { get; set; }
        /// <summary>
        /// Each of these flags names two choices; this contract doesn't fix which one true stands
        /// for.
        /// </summary>
        bool BusOrCable { get; set; }
        bool FloorOrWall { get; set; }
        bool SurfaceOrFlush { get; set; }
    }
}
