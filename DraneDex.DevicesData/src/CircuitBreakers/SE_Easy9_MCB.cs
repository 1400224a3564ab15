/*
 * Circuit breaker model with no compatible types; its Id and data file come from resources.
 */
using DraneDex.Model.Interfaces.Enums.Devices;

namespace DraneDex.DevicesData.CircuitBreakers;
/// <summary>
/// Easy 9 MCB
/// </summary>
public class SE_Easy9_MCB : AbstractProductData
{
    public SE_Easy9_MCB() : base(DeviceType.CircuitBreaker)
    {
    }
}
