/*
 * Converts device containers to JSON strings and back. Each direction has one overload for
 * IDeviceContainer and one for IElectricalDeviceContainer.
 */
using DraneDex.Model.Interfaces.Controllers;
using DraneDex.Model.Interfaces.Devices;

namespace DraneDex.Model.Interfaces.Electrical
{
    public interface IDeviceToJsonConverter
    {
        string Convert(IDeviceContainer deviceContainer);
        string Convert(IElectricalDeviceContainer electricalDeviceContainer);
        /// <summary>
        /// Returns nothing and fills the container passed in, taking the devices manager as well as
        /// the JSON text.
        /// </summary>
        void GetDevicesFromJson(IDevicesManager devicesManager, IElectricalDeviceContainer electricalDeviceContainer, string json);
        void GetDevicesFromJson(IDevicesManager devicesManager, IDeviceContainer deviceContainer, string json);
    }
}
