/*
 * Wraps one ICircuitBreakerSetting as a device-setting instance linked to an IDevice. Its JSON
 * goes through CircuitBreakerSettingInstanceJsonConverter, and the setting is stored under the key
 * CBS.
 */
using System.ComponentModel;
using Newtonsoft.Json;
using DraneDex.Model.Interfaces.Common;
using DraneDex.Model.Interfaces.Devices;
using DraneDex.Model.Interfaces.JsonConverters;

namespace DraneDex.Model.Interfaces.Electrical
{
    [JsonObject(MemberSerialization.OptIn)]
    [JsonConverter(typeof(CircuitBreakerSettingInstanceJsonConverter))]
    public interface ICircuitBreakerSettingInstance : IDeviceSettingInstance, IElement, INotifyPropertyChanged
    {
        /// <summary>
        /// This contract has no setter here, so the wrapped setting can't be swapped through it,
        /// while Device can be reassigned.
        /// </summary>
        [JsonProperty("CBS")]
        ICircuitBreakerSetting CircuitBreakerSetting { get; }
        IDevice Device { get; set; }
    }
}
