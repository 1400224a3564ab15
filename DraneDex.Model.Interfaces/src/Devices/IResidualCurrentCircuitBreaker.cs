/*
 * Residual current circuit breaker contract with earth leakage class, leakage current and a
 * selectivity flag.
 */
using Newtonsoft.Json;

namespace DraneDex.Model.Interfaces.Devices
{
    [JsonObject(MemberSerialization.OptIn)]
    public interface IResidualCurrentCircuitBreaker : ISwitchDisconnector, IElectricalDevice, IDevice, IEntity
    {
        /// <summary>
        /// Key "EC"; leakage current below uses "LC".
        /// </summary>
        [JsonProperty("EC")]
        IEarthLeakageProtectionClass EarthLeakageProtectionClass { get; set; }

        [JsonProperty("LC")]
        double LeakageCurrent { get; set; }

        bool Selectivity { get; set; }
    }
}
