/*
 * Names seven circuit breaker settings; values run zero to six by declaration order.
 */
namespace DraneDex.RevitManagers.Elements.Settings
{
    public enum BuiltInCircuitBreakerSetting
    {
        CircuitBreakerType,
        Curve,
        Poles,
        RatedVoltage,
        BreakingCapacity,
        LeakageCurrent,
        EarthLeakageProtectionClass
    }
}
