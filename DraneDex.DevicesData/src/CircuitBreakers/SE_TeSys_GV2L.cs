/*
 * Circuit breaker model declared compatible with the Monoconnect power tag, like the iK60 and
 * Reflex iC60.
 */
using DraneDex.Model.Interfaces.Enums.Devices;

namespace DraneDex.DevicesData.CircuitBreakers;

public class SE_TeSys_GV2L : AbstractProductData
{
    public SE_TeSys_GV2L() : base(DeviceType.CircuitBreaker)
    {
        CompatibleTypes.Add(typeof(PowerTags.SE_Acti9_PowerTag_Monoconnect));
    }
}
