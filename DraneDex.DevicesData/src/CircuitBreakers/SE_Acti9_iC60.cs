/*
 * Circuit breaker model that lists four compatible types: three auxiliary devices and one power
 * tag.
 */
using DraneDex.Model.Interfaces.Enums.Devices;

namespace DraneDex.DevicesData.CircuitBreakers;

/// <summary>
/// Автоматический выключатель Acti9_iC60
/// </summary>
public class SE_Acti9_iC60 : AbstractProductData
{
    public SE_Acti9_iC60() : base(DeviceType.CircuitBreaker)
    {
        // The base constructor has already created the list, so these adds work on a non-null list
        // and keep this order.
        CompatibleTypes.Add(typeof(AuxiliaryDevices.SE_Acti9_ARA_for_iC60));
        CompatibleTypes.Add(typeof(AuxiliaryDevices.SE_Acti9_RCA));
        CompatibleTypes.Add(typeof(AuxiliaryDevices.SE_Acti9_iOF_iSD));
        CompatibleTypes.Add(typeof(PowerTags.SE_Acti9_PowerTag_Monoconnect));
    }
}
