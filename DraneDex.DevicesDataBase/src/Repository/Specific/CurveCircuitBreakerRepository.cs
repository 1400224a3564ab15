/*
 * Exposes curve circuit breakers and lists the product model attached to each.
 */
using System.Collections.Generic;
using System.Linq;
using DraneDex.DevicesDataBase.Context;
using NkuSelector.Repository;
using DraneDex.Model.Elements.Devices;
using DraneDex.Model.Elements.Devices.ConcreteDevices;
using DraneDex.Model.Interfaces.Devices;

namespace DraneDex.DevicesDataBase.Repository.Specific {
    public class CurveCircuitBreakerRepository : BaseEfRepository<CurveCircuitBreaker>, ICurveCircuitBreakerRepository {
        public CurveCircuitBreakerRepository(SytaDorDevicesContext dbContext) : base(dbContext) {
        }

        /// <summary>
        /// Projects each breaker's DbProductModel, so there is one entry per breaker and a model
        /// can repeat; the query is deferred and runs when enumerated.
        /// </summary>
        public IEnumerable<IProductModel> GetAllCircuitBreakerProductModels() {
            return DbSet.Select(n => n.DbProductModel);
        }
    }
}
