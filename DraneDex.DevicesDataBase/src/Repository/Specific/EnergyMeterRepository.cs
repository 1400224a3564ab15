/*
 * Selects energy meters of a product model whose direct-input flag suits a switch disconnector's
 * current.
 */
using System.Collections.Generic;
using System.Linq;
using DraneDex.DevicesDataBase.Context;
using NkuSelector.Repository;
using DraneDex.Model.Elements.Devices.ConcreteDevices;
using DraneDex.Model.Interfaces.Devices;

namespace DraneDex.DevicesDataBase.Repository.Specific {
    public class EnergyMeterRepository : BaseEfRepository<EnergyMeter>, IEnergyMeterRepository {
        public EnergyMeterRepository(SytaDorDevicesContext dbContext) : base(dbContext) {
        }

        public IEnumerable<IEnergyMeter> GetValidEnergyMeters(IProductModel energyMeterProductModel, ISwitchDisconnector switchDisconnector) {
            // The highest current among the model's energy meters decides the mode; Max throws
            // when the model has no energy meters.
            List<IEnergyMeter> energyMeters = energyMeterProductModel.Devices.OfType<IEnergyMeter>().ToList();
            double maxCurrent = energyMeters.Max(n => n.ActualCurrent);
            double switchDisconnectorActualCurrent = switchDisconnector.ActualCurrent;
            // For example, meters up to 63 with a disconnector at 100 give false, so only meters
            // without direct input are kept, while a disconnector at 40 gives true.
            bool directInput = maxCurrent >= switchDisconnectorActualCurrent;

            // The whole table is loaded before filtering, so both tests run in memory.
            return DbSet.ToList().Where(n => Equals(n.ProductModel, energyMeterProductModel) && n.DirectInput == directInput);
        }
    }
}
