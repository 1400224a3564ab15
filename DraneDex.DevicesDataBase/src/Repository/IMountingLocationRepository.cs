/*
 * Repository of mounting locations with a lookup of one by name.
 */
using DraneDex.Model.Elements.Devices;

namespace DraneDex.DevicesDataBase.Repository
{
    public interface IMountingLocationRepository : IRepository<MountingLocation>
    {
        MountingLocation GetMountingLocation(string name);
    }
}
