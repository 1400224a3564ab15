/*
 * Repository for AuxiliaryContact entities over the given SytaDorDevicesContext. All its behaviour
 * is inherited from BaseEfRepository; it adds nothing.
 */
using DraneDex.DevicesDataBase.Context;
using DraneDex.Model.Elements.Devices.ConcreteDevices.AuxiliaryDevices;
using NkuSelector.Repository;

namespace DraneDex.DevicesDataBase.Repository.Specific {
    public class AuxiliaryContactRepository : BaseEfRepository<AuxiliaryContact>, IAuxiliaryContactRepository {
        public AuxiliaryContactRepository(SytaDorDevicesContext dbContext) : base(dbContext) {
        }
    }
}
