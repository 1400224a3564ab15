/*
 * Repository of curves with a single lookup by name and two name-keyed dictionaries, one
 * unfiltered and one limited to the given names.
 */
using DraneDex.Model.Elements.Devices;
using DraneDex.Model.Interfaces.Devices;
using System.Collections.Generic;

namespace DraneDex.DevicesDataBase.Repository
{
    public interface ICurveRepository : IRepository<Curve>
    {
        ICurve GetCurve(string name);
        Dictionary<string, ICurve> GetCurveDictionary();
        Dictionary<string, ICurve> GetCurveDictionary(IEnumerable<string> curveNames);
    }
}
