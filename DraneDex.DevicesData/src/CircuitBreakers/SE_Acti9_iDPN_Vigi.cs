/*
 * Circuit breaker model compatible with the auxiliary contact and the phase-neutral power tag
 * rather than the Monoconnect tag.
 */
using DraneDex.Model.Interfaces.Enums.Devices;

namespace DraneDex.DevicesData.CircuitBreakers;
/// <summary>
/// Автоматический выключатель Acti9_iDPN_Vigi
/// </summary>
public class SE_Acti9_iDPN_Vigi : AbstractProductData
{
    public SE_Acti9_iDPN_Vigi() : base(DeviceType.CircuitBreaker)
    {
        CompatibleTypes.Add(typeof(AuxiliaryDevices.SE_Acti9_iOF_iSD));
        CompatibleTypes.Add(typeof(PowerTags.SE_Acti9_PowerTag_PhaseNeutral));
    }
}
