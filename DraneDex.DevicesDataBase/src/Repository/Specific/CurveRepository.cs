/*
 * Looks up curves by name, either one at a time or as name-keyed dictionaries of all curves or of
 * a requested subset.
 */
using System.Collections.Generic;
using System.Linq;
using DraneDex.DevicesDataBase.Context;
using NkuSelector.Repository;
using DraneDex.Model.Elements.Devices;
using DraneDex.Model.Interfaces.Devices;

namespace DraneDex.DevicesDataBase.Repository.Specific {
    public class CurveRepository : BaseEfRepository<Curve>, ICurveRepository {
        public CurveRepository(SytaDorDevicesContext dbContext) : base(dbContext) {
        }

        public ICurve GetCurve(string name) {
            return DbSet.FirstOrDefault(n => n.Name == name);
        }

        public Dictionary<string, ICurve> GetCurveDictionary() {
            // ToDictionary throws if two stored curves share a Name or a Name is null.
            return DbSet.ToDictionary(n => n.Name, n => (ICurve) n);
        }

        public Dictionary<string, ICurve> GetCurveDictionary(IEnumerable<string> curveNames) {
            // Repeats are dropped from the request before filtering, and names with no stored
            // curve are simply absent; for example, A, B, A with only A stored gives one entry.
            IEnumerable<string> distinctNames = curveNames.Distinct();
            return DbSet.Where(n => distinctNames.Contains(n.Name)).ToDictionary(n => n.Name, n => (ICurve) n);
        }
    }
}
