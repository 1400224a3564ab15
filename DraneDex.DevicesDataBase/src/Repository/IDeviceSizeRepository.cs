/*
 * Repository of device sizes identified by module type and number of modules, with one method to
 * look a size up and one to create it.
 */
using DraneDex.Model.Elements.Devices;
using DraneDex.Model.Interfaces.Enums.Devices;

namespace DraneDex.DevicesDataBase.Repository
{
    public interface IDeviceSizeRepository : IRepository<DeviceSize>
    {
        DeviceSize GetDeviceSize(ModuleType moduleType, int numberOfModules);
        DeviceSize CreateDeviceSize(ModuleType moduleType, int numberOfModules);
    }
}
