/*
 * Exposes contactor entities through the generic base repository, adding nothing beyond a
 * constructor that passes the context on.
 */
using DraneDex.DevicesDataBase.Context;
using NkuSelector.Repository;
using DraneDex.Model.Elements.Devices.ConcreteDevices.AdditionalPowerDevices;

namespace DraneDex.DevicesDataBase.Repository.Specific {
    public class ContactorRepository : BaseEfRepository<Contactor>, IContactorRepository {
        public ContactorRepository(SytaDorDevicesContext dbContext) : base(dbContext) {
        }
    }
}
