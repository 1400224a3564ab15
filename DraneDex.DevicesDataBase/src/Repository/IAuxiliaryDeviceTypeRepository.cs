/*
 * Repository of auxiliary device types with a lookup of one type by name.
 */
using DraneDex.Model.Elements.Devices;
using DraneDex.Model.Interfaces.Devices;

namespace DraneDex.DevicesDataBase.Repository
{
    public interface IAuxiliaryDeviceTypeRepository : IRepository<AuxiliaryDeviceType>
    {
        IAuxiliaryDeviceType GetAuxiliaryDeviceType(string name);
    }
}
