/*
 * Switch disconnector contract with its SwitchDisconnectorType.
 */
using DraneDex.Model.Interfaces.Enums.Devices;

namespace DraneDex.Model.Interfaces.Devices
{
    public interface ISwitchDisconnector : IElectricalDevice, IDevice, IEntity
    {
        SwitchDisconnectorType SwitchDisconnectorType { get; set; }
    }
}
