/*
 * Exposes device entities through the generic base repository with no queries of its own.
 */
using DraneDex.DevicesDataBase.Context;
using NkuSelector.Repository;
using DraneDex.Model.Elements.Devices;

namespace DraneDex.DevicesDataBase.Repository.Specific {
    public class DeviceRepository : BaseEfRepository<Model.Elements.Devices.Device>, IDeviceRepository {
        public DeviceRepository(SytaDorDevicesContext dbContext) : base(dbContext) {
        }
    }
}
