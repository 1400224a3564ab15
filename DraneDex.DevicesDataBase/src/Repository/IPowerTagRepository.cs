/*
 * Repository of power tags that lists those of a given product model which are valid for a given
 * switch disconnector.
 */
using DraneDex.Model.Elements.Devices.ConcreteDevices;
using DraneDex.Model.Interfaces.Devices;
using System.Collections.Generic;

namespace DraneDex.DevicesDataBase.Repository
{
    public interface IPowerTagRepository : IRepository<PowerTag>
    {
        IEnumerable<IPowerTag> GetValidPowerTags(IProductModel powerTagProductModel,ISwitchDisconnector switchDisconnector);
    }
}
