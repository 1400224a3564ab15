/*
 * Looks up power cables by core count and core cross-section through the shared EF base
 * repository.
 */
using System.Collections.Generic;
using System.Linq;
using DraneDex.DevicesDataBase.Context;
using NkuSelector.Repository;
using DraneDex.Model.Elements.Devices.ConcreteDevices;
using DraneDex.Model.Interfaces.Devices;

namespace DraneDex.DevicesDataBase.Repository.Specific {
    public class PowerCableRepository : BaseEfRepository<PowerCable>, IPowerCableRepository {
        public PowerCableRepository(SytaDorDevicesContext dbContext) : base(dbContext) {
        }

        public IEnumerable<IPowerCable> GetCables(int coresNumber, double coreSection) {
            // Both values must match exactly, the section included; ToList runs the query at once
            // and gives an empty list when no cable matches.
            return DbSet.Where(n => n.Cores == coresNumber && n.SectionCore == coreSection).ToList();
        }
    }
}
