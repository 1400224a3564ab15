/*
 * Looks up pole configurations by name, singly or as name-keyed dictionaries of all entries or of
 * a requested subset.
 */
using System.Collections.Generic;
using System.Linq;
using DraneDex.DevicesDataBase.Context;
using NkuSelector.Repository;
using DraneDex.Model.Elements.Devices;
using DraneDex.Model.Interfaces.Devices;

namespace DraneDex.DevicesDataBase.Repository.Specific {
    public class PolesRepository : BaseEfRepository<Poles>, IPolesRepository {
        public PolesRepository(SytaDorDevicesContext dbContext) : base(dbContext) {
        }

        /// <summary>
        /// Matches Name exactly and returns the first row as the interface type, or null if none
        /// matches.
        /// </summary>
        public IPoles GetPoles(string name) {
            return DbSet.FirstOrDefault(n => n.Name == name);
        }

        public Dictionary<string, IPoles> GetPolesDictionary() {
            // Maps every stored entry by name; a duplicate or null name makes ToDictionary throw.
            return DbSet.ToDictionary(n => n.Name, n => (IPoles) n);
        }

        public Dictionary<string, IPoles> GetPolesDictionary(IEnumerable<string> polesNames) {
            // Requested names are made distinct first, and any name without a stored row is
            // missing from the result rather than mapped to null.
            IEnumerable<string> distinctNames = polesNames.Distinct();
            return DbSet.Where(n => distinctNames.Contains(n.Name)).ToDictionary(n => n.Name, n => (IPoles) n);
        }
    }
}
