using DraneDex.Model.Interfaces.Enums.Devices;

namespace DraneDex.DevicesData.CircuitBreakers;
/// <summary>
/// Устройство защитного отключения (УЗО) Acti9_iID_K
/// </summary>
public class SE_Acti9_iID_K : AbstractProductData
{
    /// <summary>
    /// Its Id is coded under the RCD type, not the circuit-breaker type.
    /// </summary>
    public SE_Acti9_iID_K() : base(DeviceType.ResidualCurrentCircuitBreaker)
    {
        
    }
}
