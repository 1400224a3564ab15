/*
 * Contactor device contract with control voltage limits and a contacts property, combined with the
 * additional device and one-device-allowed contracts.
 */
namespace DraneDex.Model.Interfaces.Devices
{
    public interface IContactor : IElectricalDevice, IDevice, IEntity, IAdditionalDevice, IOneDeviceAllowed
    {
        int VoltageControlMax { get; set; }

        int VoltageControlMin { get; set; }

        /// <summary>
        /// Read-only string offered alongside the integer minimum and maximum.
        /// </summary>
        string VoltageControl { get; }
        IContacts Contacts { get; set; }
    }
}
