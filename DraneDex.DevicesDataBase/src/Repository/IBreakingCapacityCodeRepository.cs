/*
 * Repository of breaking capacity codes with a lookup by name that returns the concrete code type.
 */
using DraneDex.Model.Elements.Common;
using DraneDex.Model.Elements.Devices;
using DraneDex.Model.Interfaces.Devices;

namespace DraneDex.DevicesDataBase.Repository
{
    public interface IBreakingCapacityCodeRepository : IRepository<SeCompactBreakingCapacityCode>
    {
        SeCompactBreakingCapacityCode GetBreakingCapacityCode(string name);


    }
}
