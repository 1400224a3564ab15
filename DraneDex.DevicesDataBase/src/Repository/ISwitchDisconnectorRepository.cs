/*
 * Repository contract for SwitchDisconnector, with no members beyond IRepository.
 */
using DraneDex.Model.Elements.Devices.ConcreteDevices;

namespace DraneDex.DevicesDataBase.Repository
{
    public interface ISwitchDisconnectorRepository : IRepository<SwitchDisconnector>
    {
    }
}
