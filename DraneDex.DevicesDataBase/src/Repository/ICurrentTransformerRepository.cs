/*
 * Repository of current transformers that lists those of a given product model which are valid for
 * a given switch disconnector.
 */
using DraneDex.Model.Elements.Devices.ConcreteDevices;
using DraneDex.Model.Interfaces.Devices;
using System.Collections.Generic;

namespace DraneDex.DevicesDataBase.Repository
{
    public interface ICurrentTransformerRepository : IRepository<CurrentTransformer>
    {
        IEnumerable<ICurrentTransformer> GetValidCurrentTransformers(IProductModel currentTransformerProductModel, ISwitchDisconnector switchDisconnector);
    }
}
