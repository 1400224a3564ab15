/*
 * Wraps a newly created residual current circuit breaker setting in the base device-setting
 * instance, passing null and -1 to the base. The concrete setting is also exposed through the
 * generic DeviceSetting property.
 */
using DraneDex.Model.Interfaces.Devices;

namespace DraneDex.Model.Elements.Devices.Settings
{
    public class ResidualCurrentCircuitBreakerInstance : AbstractDeviceSettingInstance
    {
        #region Constructors

        public ResidualCurrentCircuitBreakerInstance()
            : base(null, -1)
        {
            ResidualCurrentCircuitBreakerSetting = new ResidualCurrentCircuitBreakerSetting();
        }

        #endregion Constructors

        #region Public Properties

        /// <summary>
        /// This is read on every access, so assigning a new ResidualCurrentCircuitBreakerSetting
        /// also changes what DeviceSetting returns.
        /// </summary>
        public IDeviceSetting DeviceSetting => ResidualCurrentCircuitBreakerSetting;

        public ResidualCurrentCircuitBreakerSetting ResidualCurrentCircuitBreakerSetting { get; set; }

        #endregion Public Properties
    }
}
