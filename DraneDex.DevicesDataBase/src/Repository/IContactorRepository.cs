/*
 * Repository contract for Contactor, with no members beyond IRepository.
 */
using DraneDex.Model.Elements.Devices.ConcreteDevices.AdditionalPowerDevices;

namespace DraneDex.DevicesDataBase.Repository
{
    public interface IContactorRepository : IRepository<Contactor>
    {
    }
}
