/*
 * Repository contract for AuxiliaryContact, with no members beyond IRepository.
 */
using DraneDex.Model.Elements.Devices.ConcreteDevices.AuxiliaryDevices;

namespace DraneDex.DevicesDataBase.Repository
{
    public interface IAuxiliaryContactRepository : IRepository<AuxiliaryContact>
    {
    }
}
