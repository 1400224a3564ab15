/*
 * Repository for AuxiliaryDeviceType entities over SytaDorDevicesContext, adding a lookup by name.
 */
using System.Linq;
using DraneDex.DevicesDataBase.Context;
using DraneDex.Model.Elements.Devices;
using DraneDex.Model.Interfaces.Devices;
using NkuSelector.Repository;

namespace DraneDex.DevicesDataBase.Repository.Specific {
    public class AuxiliaryDeviceTypeRepository : BaseEfRepository<AuxiliaryDeviceType>, IAuxiliaryDeviceTypeRepository {
        public AuxiliaryDeviceTypeRepository(SytaDorDevicesContext dbContext) : base(dbContext) {
        }

        /// <summary>
        /// Returns the first type whose Name equals the given name exactly, or null when none
        /// matches.
        /// </summary>
        public IAuxiliaryDeviceType GetAuxiliaryDeviceType(string name) {
            return DbSet.FirstOrDefault(n => n.Name == name);
        }
    }
}
