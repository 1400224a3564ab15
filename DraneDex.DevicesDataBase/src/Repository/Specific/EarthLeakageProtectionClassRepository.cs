/*
 * Looks up earth leakage protection classes by name, singly or as name-keyed dictionaries of all
 * classes or of a requested subset.
 */
using System.Collections.Generic;
using System.Linq;
using DraneDex.DevicesDataBase.Context;
using NkuSelector.Repository;
using DraneDex.Model.Elements.Devices;
using DraneDex.Model.Interfaces.Devices;

namespace DraneDex.DevicesDataBase.Repository.Specific {
    public class EarthLeakageProtectionClassRepository : BaseEfRepository<EarthLeakageProtectionClass>, IEarthLeakageProtectionClassRepository {
        public EarthLeakageProtectionClassRepository(SytaDorDevicesContext dbContext) : base(dbContext) {
        }

        /// <summary>
        /// Matches Name exactly and returns the first row as the interface type, or null if none
        /// matches.
        /// </summary>
        public IEarthLeakageProtectionClass GetEarthLeakageProtectionClass(string name) {
            return DbSet.FirstOrDefault(n => n.Name == name);
        }

        public Dictionary<string, IEarthLeakageProtectionClass> GetEarthLeakageProtectionClassDictionary() {
            // Builds a map of every stored class keyed by name; a duplicate or null name makes
            // ToDictionary throw.
            return DbSet.ToDictionary(n => n.Name, n => (IEarthLeakageProtectionClass) n);
        }

        public Dictionary<string, IEarthLeakageProtectionClass> GetEarthLeakageProtectionClassDictionary(IEnumerable<string> earthLeakageProtectionClassNames) {
            // Duplicates in the request are dropped before filtering, and requested names with no
            // row are left out of the map rather than mapped to null.
            IEnumerable<string> distinctNames = earthLeakageProtectionClassNames.Distinct();
            return DbSet.Where(n => distinctNames.Contains(n.Name)).ToDictionary(n => n.Name, n => (IEarthLeakageProtectionClass) n);
        }
    }
}
