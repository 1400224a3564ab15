/*
 * Repository of earth leakage protection classes with a lookup of one class by name and
 * dictionaries keyed by name.
 */
using DraneDex.Model.Elements.Devices;
using DraneDex.Model.Interfaces.Devices;
using System.Collections.Generic;

namespace DraneDex.DevicesDataBase.Repository
{
    public interface IEarthLeakageProtectionClassRepository : IRepository<EarthLeakageProtectionClass>
    {
        IEarthLeakageProtectionClass GetEarthLeakageProtectionClass(string name);
        Dictionary<string, IEarthLeakageProtectionClass> GetEarthLeakageProtectionClassDictionary();
        /// <summary>
        /// This overload builds the dictionary only from the names passed in, unlike the
        /// parameterless one.
        /// </summary>
        Dictionary<string, IEarthLeakageProtectionClass> GetEarthLeakageProtectionClassDictionary(IEnumerable<string> earthLeakageProtectionClassNames);
    }
}
