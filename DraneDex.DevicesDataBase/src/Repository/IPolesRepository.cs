/*
 * Repository of poles entries with a lookup by name and name-keyed dictionaries, either unfiltered
 * or limited to the given names.
 */
using DraneDex.Model.Elements.Devices;
using DraneDex.Model.Interfaces.Devices;
using System.Collections.Generic;

namespace DraneDex.DevicesDataBase.Repository
{
    public interface IPolesRepository : IRepository<Poles>
    {
        IPoles GetPoles(string name);
        Dictionary<string, IPoles> GetPolesDictionary();
        Dictionary<string, IPoles> GetPolesDictionary(IEnumerable<string> polesNames);
    }
}
