/*
 * Exposes switch disconnector entities through the generic base repository, adding only a
 * constructor that hands over the database context.
 */
using DraneDex.DevicesDataBase.Context;
using NkuSelector.Repository;
using DraneDex.Model.Elements.Devices.ConcreteDevices;

namespace DraneDex.DevicesDataBase.Repository.Specific {
    public class SwitchDisconnectorRepository : BaseEfRepository<SwitchDisconnector>, ISwitchDisconnectorRepository {
        public SwitchDisconnectorRepository(SytaDorDevicesContext dbContext) : base(dbContext) {
        }
    }
}
