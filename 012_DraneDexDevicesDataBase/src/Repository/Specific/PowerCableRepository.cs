using DraneDex.DevicesDataBase.Context;
using DraneDex.Model.Elements.Devices.ConcreteDevices;

namespace DraneDex.DevicesDataBase.Repository.Specific {
    /// <summary>
    /// Adds no queries of its own beyond the base repository.
    /// </summary>
    public class PowerCableRepository : BaseEfRepository<PowerCable>, IPowerCableRepository {
        public PowerCableRepository(SytaDorDevicesContext dbContext) : base(dbContext) {
        }
    }
}
