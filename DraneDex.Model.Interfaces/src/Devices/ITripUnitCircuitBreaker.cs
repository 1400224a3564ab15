/*
 * Circuit breaker contract with a trip unit, its type and rating, protected poles and a breaking
 * capacity code.
 */
using Newtonsoft.Json;

namespace DraneDex.Model.Interfaces.Devices
{
    public interface ITripUnitCircuitBreaker : ISwitchDisconnector, IElectricalDevice, IDevice, IEntity
    {
        IBreakingCapacityCode SeCompactBreakingCapacityCode { get; set; }
        string PolesProtected { get; set; }
        string TripUnitType { get; set; }
        double TripUnitRating { get; }
        ITripUnit TripUnit { get; set; }
    }
}
