/*
 * Repository for MountingLocation entities over SytaDorDevicesContext, adding a lookup by name.
 */
using System.Linq;
using DraneDex.DevicesDataBase.Context;
using DraneDex.Model.Elements.Devices;
using NkuSelector.Repository;

namespace DraneDex.DevicesDataBase.Repository.Specific {
    public class MountingLocationRepository : BaseEfRepository<MountingLocation>, IMountingLocationRepository {
        public MountingLocationRepository(SytaDorDevicesContext dbContext) : base(dbContext) {
        }

        /// <summary>
        /// Returns the first location whose Name equals the given name exactly, or null when none
        /// matches.
        /// </summary>
        public MountingLocation GetMountingLocation(string name) {
            return DbSet.FirstOrDefault(n => n.Name == name);
        }
    }
}
