/*
 * Groups a cabinet's mode with its two mounting choices. Because it inherits
 * INotifyPropertyChanged, bound views can react when any of them changes. IPowerCabinetSettings
 * extends it for power cabinets.
 */
using System.ComponentModel;
using DraneDex.Model.Interfaces.Electrical.Enums;

namespace DraneDex.Model.Interfaces.Electrical
{
    public interface ICabinetSettings : INotifyPropertyChanged
    {
        IPowerCabinetMode PowerCabinetMode { get; set; }
        CabinetMountingFloorWall CabinetMountingFloorWall { get; set; }
        CabinetMountingFlushSurface CabinetMountingFlushSurface { get; set; }
    }
}
