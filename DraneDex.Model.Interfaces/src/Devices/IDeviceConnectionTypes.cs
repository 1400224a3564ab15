/*
 * Contract with two boolean flags for device connection types.
 */
using Newtonsoft.Json;

namespace DraneDex.Model.Interfaces.Devices
{
    public interface IDeviceConnectionTypes
    {
        bool IsCompressionLugBusbar { get; set; }
        bool IsEverLink { get; set; }
    }
}
