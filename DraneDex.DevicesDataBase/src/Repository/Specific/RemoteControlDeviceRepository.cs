/*
 * Repository for RemoteControlDevice entities over the given SytaDorDevicesContext. It adds
 * nothing to the behaviour it inherits from BaseEfRepository.
 */
using DraneDex.DevicesDataBase.Context;
using DraneDex.Model.Elements.Devices.ConcreteDevices.AuxiliaryDevices;
using NkuSelector.Repository;

namespace DraneDex.DevicesDataBase.Repository.Specific {
    public class RemoteControlDeviceRepository : BaseEfRepository<RemoteControlDevice>, IRemoteControlDeviceRepository {
        public RemoteControlDeviceRepository(SytaDorDevicesContext dbContext) : base(dbContext) {
        }
    }
}
