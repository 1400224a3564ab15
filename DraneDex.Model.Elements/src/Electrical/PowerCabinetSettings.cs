using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Electrical.Enums;

namespace DraneDex.Model.Elements.Electrical
{
    /// <summary>
    /// Cabinet settings of a power panel: transfer switch, supply connection and module reserves.
    /// </summary>
    public class PowerCabinetSettings : CabinetSettings, IPowerCabinetSettings
    {
        public bool AutomaticTransferSwitch { get; set; }

        public CabinetPowerConnection CabinetPowerConnection { get; set; }

        public double ModulesMm9Reserve { get; set; }

        public int ModulesAmp250Reserve { get; set; }

        public int ModulesAmp630Reserve { get; set; }
    }
}
