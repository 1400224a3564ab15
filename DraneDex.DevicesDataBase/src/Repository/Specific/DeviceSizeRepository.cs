/*
 * Returns the device size for a module type and module count, creating and adding one when none is
 * stored.
 */
using System.Linq;
using DraneDex.DevicesDataBase.Context;
using NkuSelector.Repository;
using DraneDex.Model.Elements.Devices;
using DraneDex.Model.Interfaces.Enums.Devices;

namespace DraneDex.DevicesDataBase.Repository.Specific {
    public class DeviceSizeRepository : BaseEfRepository<DeviceSize>, IDeviceSizeRepository {
        public DeviceSizeRepository(SytaDorDevicesContext dbContext) : base(dbContext) {
        }

        public DeviceSize GetDeviceSize(ModuleType moduleType, int numberOfModules) {
            // The enum is cast to int to compare with the stored index; when no row matches, a new
            // entity is created rather than null returned.
            return DbSet.FirstOrDefault(n => n.ModuleTypeIndex == (int) moduleType && n.NumberModules == numberOfModules)
                   ?? CreateDeviceSize(moduleType, numberOfModules);
        }

        public DeviceSize CreateDeviceSize(ModuleType moduleType, int numberOfModules) {
            // Add only marks the entity for insertion; it reaches the database when the context is
            // saved, and until then queries against DbSet do not return it.
            DeviceSize deviceSize = new DeviceSize {ModuleTypeIndex = (int) moduleType, NumberModules = numberOfModules};
            DbSet.Add(deviceSize);
            return deviceSize;
        }
    }
}
