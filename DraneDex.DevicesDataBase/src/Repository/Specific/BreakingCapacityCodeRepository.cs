/*
 * Looks up breaking capacity code entities by name through the entity set inherited from the base
 * repository.
 */
using System.Linq;
using DraneDex.DevicesDataBase.Context;
using NkuSelector.Repository;
using DraneDex.Model.Elements.Devices;

namespace DraneDex.DevicesDataBase.Repository.Specific {
    public class BreakingCapacityCodeRepository : BaseEfRepository<SeCompactBreakingCapacityCode>, IBreakingCapacityCodeRepository {
        public BreakingCapacityCodeRepository(SytaDorDevicesContext dbContext) : base(dbContext) {
        }

        /// <summary>
        /// Returns the first entity whose Name equals the argument exactly, or null when none
        /// matches; no ordering is applied, so which of several same-named rows comes back is not
        /// fixed.
        /// </summary>
        public SeCompactBreakingCapacityCode GetBreakingCapacityCode(string name) {
            return DbSet.FirstOrDefault(n => n.Name == name);
        }
    }
}
