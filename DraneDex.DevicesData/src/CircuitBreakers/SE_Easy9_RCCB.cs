using DraneDex.Model.Interfaces.Enums.Devices;

namespace DraneDex.DevicesData.CircuitBreakers;
/// <summary>
/// Устройство защитного отключения (УЗО) Easy 9 RCCB
/// </summary>
public class SE_Easy9_RCCB : AbstractProductData
{
    /// <summary>
    /// Its Id is coded under the RCD type, with no compatible types.
    /// </summary>
    public SE_Easy9_RCCB() : base(DeviceType.ResidualCurrentCircuitBreaker)
    {
    }
}
