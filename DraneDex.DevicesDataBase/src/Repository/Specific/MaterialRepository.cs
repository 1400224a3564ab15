/*
 * Finds materials by their short name.
 */
using System.Linq;
using DraneDex.DevicesDataBase.Context;
using NkuSelector.Repository;
using DraneDex.Model.Elements.Common;

namespace DraneDex.DevicesDataBase.Repository.Specific {
    public class MaterialRepository : BaseEfRepository<Material>, IMaterialRepository {
        public MaterialRepository(SytaDorDevicesContext dbContext) : base(dbContext) {
        }

        /// <summary>
        /// Returns the first material whose ShortName matches exactly, or null when none does.
        /// </summary>
        public Material GetMaterial(string shortName) {
            return DbSet.FirstOrDefault(n => n.ShortName == shortName);
        }
    }
}
