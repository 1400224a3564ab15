/*
 * Power cable contract that adds permissible current and armoring, and takes part in resistance
 * and reactance calculations.
 */
using DraneDex.Model.Interfaces.Electrical;

namespace DraneDex.Model.Interfaces.Devices
{
    public interface IPowerCable : ICable, IDevice, IEntity, IResistanceReactanceElement
    {
        double CurrentPermissible { get; set; }
        bool Armored { get; set; }
    }
}
