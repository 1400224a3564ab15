/*
 * Reads product models from an Entity Framework set and sorts them into categories by the runtime
 * type of a related device. Most methods build LINQ queries over the set.
 * GetValidCircuitBreakerProductModels instead loads the circuit-breaker query into memory and then
 * filters it by rated current. Id lookups return null for non-positive ids without calling
 * GetById.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data.Entity;
using DraneDex.Model.Elements.Devices;
using DraneDex.Model.Elements.Devices.ConcreteDevices;
using DraneDex.Model.Elements.Devices.ConcreteDevices.AdditionalPowerDevices;
using DraneDex.Model.Interfaces.Devices;
using NkuSelector.Repository;

namespace DraneDex.DevicesDataBase.Repository.Specific
{
    public class ProductModelRepository : BaseEfRepository<ProductModel>, IProductModelRepository
    {
        public ProductModelRepository(DbContext dbContext) : base(dbContext)
        {
        }

        /// <summary>
        /// Only the model's first related device decides its category; any other devices on the
        /// model are not checked.
        /// </summary>
        public IEnumerable<IProductModel> GetAllAdditionPowerProductModels() =>
            (from n in DbSet
                select new
                {
                    ProductModel = n,
                    Device = n.DbDevices.FirstOrDefault()
                } into n
                where n.Device is Contactor || n.Device is ResidualCurrentCircuitBreaker
                select n.ProductModel);

        /// <summary>
        /// Results are ordered by Id, so callers get a stable order.
        /// </summary>
        public IEnumerable<IProductModel> GetAllCircuitBreakerProductModels() =>
            (from n in DbSet
                select new
                {
                    ProductModel = n,
                    Device = n.DbDevices.FirstOrDefault()
                } into n
                where n.Device is ResidualCurrentBreakerOvercurrentProtection || n.Device is CurveCircuitBreaker ||
                      n.Device is TripUnitCircuitBreaker
                orderby n.ProductModel.Id
                select n.ProductModel);

        public IEnumerable<IProductModel> GetAllCurrnetTransformerProductModels() =>
            DbSet.Where(n => n.DbDevices.FirstOrDefault() is CurrentTransformer);

        public IEnumerable<IProductModel> GetAllEnergyMeterProductModels() =>
            DbSet.Where(n => n.DbDevices.FirstOrDefault() is EnergyMeter);

        public IEnumerable<IProductModel> GetAllPowerCableProductModels() =>
            DbSet.Where(n => n.DbDevices.FirstOrDefault() is PowerCable);

        /// <summary>
        /// Covers the same device types as the circuit-breaker query plus SwitchDisconnector.
        /// </summary>
        public IEnumerable<IProductModel> GetAllSwitchDisconnectorProductModels() =>
            (from n in DbSet
                select new
                {
                    ProductModel = n,
                    Device = n.DbDevices.FirstOrDefault()
                } into n
                where n.Device is CurveCircuitBreaker || n.Device is ResidualCurrentBreakerOvercurrentProtection ||
                      n.Device is TripUnitCircuitBreaker || n.Device is SwitchDisconnector
                orderby n.ProductModel.Id
                select n.ProductModel);

        public IEnumerable<IProductModel> GetValidCircuitBreakerProductModels(double current)
        {
            // ToList runs the query once, so the Any checks below work in memory over each model's
            // Devices.
            var dataList = GetAllCircuitBreakerProductModels()
                .Select(n => new { ProductModel = n, CircuitBreakers = n.Devices.OfType<AbstractElectricalDevice>() })
                .ToList();
            // A model qualifies when the requested current falls between its device ratings. For
            // example, for 25, ratings 16 and 32 qualify, but 32 and 40 do not. A rating equal to
            // the current counts as neither below nor above.
            var result = dataList.Where(n =>
                    n.CircuitBreakers.Any(d => d.RatedCurrent < current) &&
                    n.CircuitBreakers.Any(d => d.RatedCurrent > current))
                .Select(n => n.ProductModel).ToList();
            // Fallback: keep any model with a rating above the current. If none exists, the result
            // is empty.
            if (!result.Any())
                result = dataList.Where(n => n.CircuitBreakers.Any(d => d.RatedCurrent > current))
                    .Select(n => n.ProductModel).ToList();

            return result.OrderBy(n => n.Id);
        }

        public IEnumerable<IProductModel> GetValidPowerTagProductModels(ISwitchDisconnector switchDisconnector)
        {
            // With no ProductModel, the id list is empty, so the query matches nothing.
            var compatibleProductModelIds = switchDisconnector.ProductModel?.CompatibleProductModels.Select(n => n.Id)
                .ToList() ?? new List<int>();
            return DbSet.Where(n =>
                compatibleProductModelIds.Contains(n.Id) && n.DbProducts.FirstOrDefault().DbDevice is PowerTag);
        }

        public IProduct GetProduct(int productModelId, int productIndex)
        {
            // Non-positive ids or indexes return null without touching the database.
            if (productModelId <= 0 || productIndex <= 0) return null;
            var productModel = GetById(productModelId);
            return productModel == null
                ? null
                : productModel.DbProducts.FirstOrDefault(n => n.Index == productIndex);
        }

        public IProductModel GetProductModel(int productModelId) => productModelId > 0 ? GetById(productModelId) : null;

        /// <summary>
        /// Keys every product model in the set by Id; it does not filter by device type.
        /// </summary>
        public Dictionary<int, IProductModel> GetPowerCableProductModelDictionaty() =>
            DbSet.ToDictionary(n => n.Id, n => (IProductModel)n);
    }
}
