/*
 * Filters current transformers down to those of one product model that are rated for at least a
 * given switch disconnector's current.
 */
using System.Linq;
using System.Collections.Generic;
using DraneDex.DevicesDataBase.Context;
using NkuSelector.Repository;
using DraneDex.Model.Elements.Devices.ConcreteDevices;
using DraneDex.Model.Interfaces.Devices;

namespace DraneDex.DevicesDataBase.Repository.Specific {
    public class CurrentTransformerRepository : BaseEfRepository<CurrentTransformer>, ICurrentTransformerRepository {
        public CurrentTransformerRepository(SytaDorDevicesContext dbContext) : base(dbContext) {
        }

        public IEnumerable<ICurrentTransformer> GetValidCurrentTransformers(IProductModel currentTransformersProductModel, ISwitchDisconnector switchDisconnector) {
            // ToList loads the whole table first, so Equals on the product model and the current
            // test run in memory rather than in SQL; for example, a disconnector at 100 keeps
            // transformers of that model rated 100 or more.
            return DbSet.ToList().Where(n => Equals(n.ProductModel, currentTransformersProductModel) && n.ActualCurrent >= switchDisconnector.ActualCurrent);
        }
    }
}
