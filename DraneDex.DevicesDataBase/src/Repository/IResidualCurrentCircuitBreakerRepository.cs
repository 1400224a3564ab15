/*
 * Repository contract for ResidualCurrentCircuitBreaker, with no members beyond IRepository.
 */
using DraneDex.Model.Elements.Devices.ConcreteDevices.AdditionalPowerDevices;

namespace DraneDex.DevicesDataBase.Repository
{
    public interface IResidualCurrentCircuitBreakerRepository : IRepository<ResidualCurrentCircuitBreaker>
    {
    }
}
