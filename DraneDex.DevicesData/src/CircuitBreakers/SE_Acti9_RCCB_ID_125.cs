using DraneDex.Model.Interfaces.Enums.Devices;

namespace DraneDex.DevicesData.CircuitBreakers;
/// <summary>
/// Устройство защитного отключения (УЗО) Acti9 RCCB ID125
/// </summary>
public class SE_Acti9_RCCB_ID_125 : AbstractProductData
{
    /// <summary>
    /// Its Id is coded under the RCD type, not the circuit-breaker type.
    /// </summary>
    public SE_Acti9_RCCB_ID_125() : base(DeviceType.ResidualCurrentCircuitBreaker)
    {
    }
}
