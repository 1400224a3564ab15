/*
 * Registered as a circuit breaker, so its Id shares the breaker type code.
 */
using DraneDex.Model.Interfaces.Enums.Devices;

namespace DraneDex.DevicesData.CircuitBreakers;
/// <summary>
/// Easy 9 RCBO
/// </summary>
public class SE_Easy9_RCBO : AbstractProductData
{
    public SE_Easy9_RCBO() : base(DeviceType.CircuitBreaker)
    {
    }
}
