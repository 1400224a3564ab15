/*
 * Repository of power cables that lists cables matching a number of cores and a core
 * cross-section.
 */
using DraneDex.Model.Elements.Devices.ConcreteDevices;
using DraneDex.Model.Interfaces.Devices;
using System.Collections.Generic;

namespace DraneDex.DevicesDataBase.Repository
{
    public interface IPowerCableRepository : IRepository<PowerCable>
    {
        IEnumerable<IPowerCable> GetCables(int coresNumber, double coreSection);
    }
}
