/*
 * Selects power tags of a product model that fit a switch disconnector by current and by pole
 * count.
 */
using System.Collections.Generic;
using System.Linq;
using DraneDex.DevicesDataBase.Context;
using NkuSelector.Repository;
using DraneDex.Model.Elements.Devices.ConcreteDevices;
using DraneDex.Model.Interfaces.Devices;

namespace DraneDex.DevicesDataBase.Repository.Specific {
    public class PowerTagRepository : BaseEfRepository<PowerTag>, IPowerTagRepository {
        public PowerTagRepository(SytaDorDevicesContext dbContext) : base(dbContext) {
        }

        public IEnumerable<IPowerTag> GetValidPowerTags(IProductModel powerTagProductModel, ISwitchDisconnector switchDisconnector) {
            // Loads every tag, then keeps those of the model rated at or above the disconnector's
            // actual current with the same pole number; for example, a 4-pole disconnector at 40
            // keeps 4-pole tags rated 40 or more.
            return DbSet.ToList().Where(n => Equals(n.ProductModel, powerTagProductModel)
                                             && n.RatedCurrent >= switchDisconnector.ActualCurrent
                                             && n.Poles.PolesNumber == switchDisconnector.Poles.PolesNumber);
        }
    }
}
