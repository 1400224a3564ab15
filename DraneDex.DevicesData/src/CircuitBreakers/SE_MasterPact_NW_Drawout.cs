using DraneDex.Model.Interfaces.Enums.Devices;

namespace DraneDex.DevicesData.CircuitBreakers
{
    /// <summary>
    /// Открытые воздушные автоматические выключатели MasterPact NW Drawout
    /// </summary>
    public class SE_MasterPact_NW_Drawout : AbstractProductData
    {
        /// <summary>
        /// Its Id is coded under the circuit-breaker type, and it lists no compatible types.
        /// </summary>
        public SE_MasterPact_NW_Drawout() : base(DeviceType.CircuitBreaker)
        {
        }
    }
}
