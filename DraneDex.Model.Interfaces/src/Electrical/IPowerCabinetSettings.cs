/*
 * Extends ICabinetSettings with a transfer-switch flag, a power connection choice, and three
 * module reserves, of which ModulesMm9Reserve is a double and the two amp reserves are ints.
 */
using System.ComponentModel;
using DraneDex.Model.Interfaces.Electrical.Enums;

namespace DraneDex.Model.Interfaces.Electrical
{
    public interface IPowerCabinetSettings : ICabinetSettings, INotifyPropertyChanged
    {
        bool AutomaticTransferSwitch { get; set; }
        CabinetPowerConnection CabinetPowerConnection { get; set; }
        double ModulesMm9Reserve { get; set; }
        int ModulesAmp250Reserve { get; set; }
        int ModulesAmp630Reserve { get; set; }
    }
}
