/*
 * Repository of curve circuit breakers that also lists circuit breaker product models as
 * interfaces.
 */
using DraneDex.Model.Elements.Devices.ConcreteDevices;
using DraneDex.Model.Interfaces.Devices;
using System.Collections.Generic;

namespace DraneDex.DevicesDataBase.Repository
{
    public interface ICurveCircuitBreakerRepository : IRepository<CurveCircuitBreaker>
    {
        IEnumerable<IProductModel> GetAllCircuitBreakerProductModels();
    }
}
