/*
 * Circuit breaker model with no compatible types; its Id comes from this class's resources.
 */
using DraneDex.Model.Interfaces.Enums.Devices;

namespace DraneDex.DevicesData.CircuitBreakers;
/// <summary>
/// Автоматический выключатель Acti9_iDPN
/// </summary>
public class SE_Acti9_iDPN : AbstractProductData
{
    public SE_Acti9_iDPN() : base(DeviceType.CircuitBreaker)
    {
    }
}
