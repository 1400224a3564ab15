/*
 * Merges the curve, switch-disconnector, residual-current and trip-unit breaker contracts into one
 * breaker setting that also names a product model and gives the poles as text.
 */
using Newtonsoft.Json;
using DraneDex.Model.Interfaces.Devices;

namespace DraneDex.Model.Interfaces.Electrical
{
    /// <summary>
    /// With opt-in serialization, Newtonsoft writes only members that carry JsonProperty.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public interface ICircuitBreakerSetting : IDeviceSetting, ICurveCircuitBreaker, ISwitchDisconnector, IElectricalDevice, IDevice, IEntity, IResidualCurrentCircuitBreaker, ITripUnitCircuitBreaker
    {
        IProductModel CircuitBreakerModel { get; set; }
        /// <summary>
        /// Takes another setting of the same contract; what is copied from it is decided by the
        /// implementation.
        /// </summary>
        void ApplySetting(ICircuitBreakerSetting circuitBreakerSetting);
        string PolesAsString { get; set; }
    }
}
