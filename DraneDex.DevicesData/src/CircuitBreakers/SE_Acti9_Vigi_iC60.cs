using DraneDex.Model.Interfaces.Enums.Devices;

namespace DraneDex.DevicesData.CircuitBreakers;
/// <summary>
/// Устройство защитного отключения (УЗО) Acti9 Vigi iC60
/// </summary>
public class SE_Acti9_Vigi_iC60 : AbstractProductData
{
    /// <summary>
    /// Its Id is coded under the RCD type.
    /// </summary>
    public SE_Acti9_Vigi_iC60() : base(DeviceType.ResidualCurrentCircuitBreaker)
    {
        // The compatible model listed here is a breaker, not an accessory.
        CompatibleTypes.Add(typeof(SE_Acti9_iC60));
    }
}
