/*
 * Holds a panel's enclosure settings as three bindable properties. Each setter returns early when
 * the value is unchanged, and raises PropertyChanged with the property's name only on a real
 * change, so bound views refresh once per change.
 */
using DraneDex.Helpers.Common;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Electrical.Enums;

namespace DraneDex.Model.Elements.Electrical
{
    /// <summary>
    /// Enclosure choice of a panel: cabinet mode and mounting.
    /// </summary>
    public class CabinetSettings : NotifyPropertyChanged, ICabinetSettings
    {
        private IPowerCabinetMode _powerCabinetMode;
        private CabinetMountingFloorWall _cabinetMountingFloorWall;
        private CabinetMountingFlushSurface _cabinetMountingFlushSurface;

        public IPowerCabinetMode PowerCabinetMode
        {
            get => _powerCabinetMode;
            set
            {
                // The static Equals copes with null on either side, so setting null over null
                // raises nothing. Otherwise it uses whatever equality the mode type defines.
                if (Equals(value, _powerCabinetMode)) return;
                _powerCabinetMode = value;
                OnPropertyChanged(nameof(PowerCabinetMode));
            }
        }

        public CabinetMountingFloorWall CabinetMountingFloorWall
        {
            get => _cabinetMountingFloorWall;
            set
            {
                if (value == _cabinetMountingFloorWall) return;
                _cabinetMountingFloorWall = value;
                OnPropertyChanged(nameof(CabinetMountingFloorWall));
            }
        }

        public CabinetMountingFlushSurface CabinetMountingFlushSurface
        {
            get => _cabinetMountingFlushSurface;
            set
            {
                if (value == _cabinetMountingFlushSurface) return;
                _cabinetMountingFlushSurface = value;
                OnPropertyChanged(nameof(CabinetMountingFlushSurface));
            }
        }
    }
}
