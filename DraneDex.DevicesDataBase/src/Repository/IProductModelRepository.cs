/*
 * Repository of product models with listings for each device family, filtered listings of circuit
 * breaker models by a current and of power tag models by a switch disconnector, and lookups of one
 * model by id or of one of its products by model id and index.
 */
using DraneDex.Model.Elements.Devices;
using DraneDex.Model.Interfaces.Devices;
using System.Collections.Generic;

namespace DraneDex.DevicesDataBase.Repository
{
    public interface IProductModelRepository : IRepository<ProductModel>
    {
        IEnumerable<IProductModel> GetAllAdditionPowerProductModels();
        IEnumerable<IProductModel> GetAllCircuitBreakerProductModels();
        IEnumerable<IProductModel> GetAllCurrnetTransformerProductModels();
        IEnumerable<IProductModel> GetAllEnergyMeterProductModels();
        IEnumerable<IProductModel> GetAllPowerCableProductModels();
        IEnumerable<IProductModel> GetAllSwitchDisconnectorProductModels();
        IEnumerable<IProductModel> GetValidCircuitBreakerProductModels(double current);
        IEnumerable<IProductModel> GetValidPowerTagProductModels(ISwitchDisconnector switchDisconnector);
        IProduct GetProduct(int productModelId,int productIndex);
        IProductModel GetProductModel(int productModelId);
        /// <summary>
        /// Power cable product models are also offered as a dictionary keyed by an int.
        /// </summary>
        Dictionary<int, IProductModel> GetPowerCableProductModelDictionaty();
    }
}
