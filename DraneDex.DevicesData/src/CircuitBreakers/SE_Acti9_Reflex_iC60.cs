/*
 * Circuit breaker model that lists the Monoconnect power tag as a compatible accessory type.
 */
using DraneDex.Model.Interfaces.Enums.Devices;

namespace DraneDex.DevicesData.CircuitBreakers;
/// <summary>
/// Автоматический выключатель Acti9_Reflex_iC60
/// </summary>
public class SE_Acti9_Reflex_iC60 : AbstractProductData
{
    public SE_Acti9_Reflex_iC60() : base(DeviceType.CircuitBreaker)
    {
        // Stores a Type rather than an instance, so no power tag object is created here.
        CompatibleTypes.Add(typeof(PowerTags.SE_Acti9_PowerTag_Monoconnect));
    }
}
