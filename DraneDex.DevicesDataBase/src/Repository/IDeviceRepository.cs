/*
 * Repository contract for Device, with no members beyond IRepository.
 */
using DraneDex.Model.Elements.Devices;

namespace DraneDex.DevicesDataBase.Repository
{
    public interface IDeviceRepository : IRepository<Device>
    {
    }
}
