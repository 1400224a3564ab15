/*
 * Repository for ResidualCurrentCircuitBreaker entities over the given SytaDorDevicesContext. It
 * adds nothing to the behaviour it inherits from BaseEfRepository.
 */
using DraneDex.DevicesDataBase.Context;
using DraneDex.Model.Elements.Devices.ConcreteDevices.AdditionalPowerDevices;
using NkuSelector.Repository;

namespace DraneDex.DevicesDataBase.Repository.Specific {
    public class ResidualCurrentCircuitBreakerRepository : BaseEfRepository<ResidualCurrentCircuitBreaker>, IResidualCurrentCircuitBreakerRepository {
        public ResidualCurrentCircuitBreakerRepository(SytaDorDevicesContext dbContext) : base(dbContext) {
        }
    }
}
