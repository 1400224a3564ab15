/*
 * Circuit breaker contract that adds a trip curve to a switch disconnector.
 */
using Newtonsoft.Json;

namespace DraneDex.Model.Interfaces.Devices
{
    public interface ICurveCircuitBreaker : ISwitchDisconnector, IElectricalDevice, IDevice, IEntity
    {
        /// <summary>
        /// Serialized under the key "C".
        /// </summary>
        [JsonProperty("C")]
        ICurve Curve { get; set; }
    }
}
