/*
 * Serves the device catalogue through one object that owns a single Entity Framework context and
 * its open database connection. The constructor builds a Ninject kernel, resolves the context from
 * it and opens the connection. Each public query then calls GetRepository for the matching
 * repository interface, which Ninject builds with that same context injected, and forwards its
 * arguments unchanged. All repositories therefore share one context and one connection. Dispose
 * closes the connection and disposes the context once; after that every query throws
 * InvalidOperationException.
 */
using DraneDex.DevicesDataBase.Context;
using DraneDex.DevicesDataBase.Repository;
using DraneDex.Model.Interfaces.Common;
using DraneDex.Model.Interfaces.Controllers;
using DraneDex.Model.Interfaces.Devices;
using Ninject;
using System;
using System.Collections.Generic;

namespace DraneDex.DevicesDataBase.Controller
{
    /// <inheritdoc cref="IDevicesController"/>
    public class DevicesController : IDevicesController
    {
        /// <summary>
        /// Must equal the name of the context parameter in each repository constructor, because
        /// Ninject's ConstructorArg matches by parameter name; renaming either side breaks the
        /// injection.
        /// </summary>
        private const string DbContextParam = "dbContext";
        /// <summary>
        /// Wraps the Ninject kernel created in the constructor; the context and every repository
        /// are resolved through it.
        /// </summary>
        private readonly DependencyResolver _dependencyResolver;
        /// <summary>
        /// The one context shared by every repository this controller hands out; it is created once
        /// in the constructor and released only in Dispose.
        /// </summary>
        private readonly SytaDorDevicesContext _dbContext;
        /// <summary>
        /// Set by Dispose(bool); once true, GetRepository refuses to run, so every public query
        /// throws.
        /// </summary>
        private bool _disposed;

        /// <summary>
        /// Initializes a new instance of the <see cref="DevicesController"/> class.
        /// </summary>
        public DevicesController()
        {
            _dependencyResolver = new DependencyResolver(new StandardKernel());
            // The context is resolved from the same kernel that later builds the repositories, and
            // this instance is the one passed to all of them.
            _dbContext = _dependencyResolver.GetService<SytaDorDevicesContext>();
            // Opened once here and left open for the controller's lifetime, so Entity Framework
            // reuses this connection for every repository query instead of opening and closing one
            // per query; Dispose is what closes it.
            _dbContext.Database.Connection.Open();
        }

        /// <summary>
        /// Gets repository by generic type.
        /// </summary>
        /// <typeparam name="T">Type of repository.</typeparam>
        /// <returns>Repository.</returns>
        /// <exception cref="InvalidOperationException">
        /// Thrown when Dependency Resolver or given repository was not initialized.
        /// </exception>
        private T GetRepository<T>() where T : class
        {
            // Checked first, so a call after Dispose reports the disposed instance rather than the
            // context message.
            AssertIsDisposed();
            AssertContextIsNotNull();

            // Ninject builds the implementation bound to T and passes _dbContext to its
            // constructor parameter named by DbContextParam, so every repository reads through the
            // same open connection. For example, GetAllContactors resolves IContactorRepository
            // this way and then calls GetAll on the result.
            var resolver = _dependencyResolver.GetService<T>(new ConstructorArg(DbContextParam, _dbContext));
            // A null result from the resolver is reported as an uninitialised resolver, so callers
            // never receive a null repository.
            if (resolver == null)
            {
                throw new InvalidOperationException("Dependency Resolver not initialized");
            }

            return resolver ?? throw new InvalidOperationException(
                       string.Format("Unknown repository type: {0}", typeof(T)));
        }

        /// <summary>
        /// Despite its name this throws rather than returning a flag: it ends any call made after
        /// Dispose with InvalidOperationException.
        /// </summary>
        private void AssertIsDisposed()
        {
            if (_disposed)
            {
                throw new InvalidOperationException("Invoking method from disposed instance");
            }
        }

        /// <summary>
        /// Throws InvalidOperationException when no context is held, so a repository is never built
        /// with a null context argument.
        /// </summary>
        private void AssertContextIsNotNull()
        {
            if (_dbContext == null)
            {
                throw new InvalidOperationException("DbContext already disposed");
            }
        }

        #region Implementation of IDevicesController

        /// <inheritdoc cref="IDevicesController.GetAllProductModels"/>
        public IEnumerable<IProductModel> GetAllProductModels() => GetRepository<IProductModelRepository>().GetAll();

        /// <inheritdoc cref="IDevicesController.GetAllAdditionPowerProductModels"/>
        public IEnumerable<IProductModel> GetAllAdditionPowerProductModels() => GetRepository<IProductModelRepository>().GetAllAdditionPowerProductModels();

        /// <inheritdoc cref="IDevicesController.GetAllCircuitBreakerProductModels"/>
        public IEnumerable<IProductModel> GetAllCircuitBreakerProductModels() => GetRepository<IProductModelRepository>().GetAllCircuitBreakerProductModels();

        /// <inheritdoc cref="IDevicesController.GetAllCurrnetTransformerProductModels"/>
        public IEnumerable<IProductModel> GetAllCurrnetTransformerProductModels() => GetRepository<IProductModelRepository>().GetAllCurrnetTransformerProductModels();

        /// <inheritdoc cref="IDevicesController.GetAllEnergyMeterProductModels"/>
        public IEnumerable<IProductModel> GetAllEnergyMeterProductModels() => GetRepository<IProductModelRepository>().GetAllEnergyMeterProductModels();

        /// <inheritdoc cref="IDevicesController.GetAllPowerCableProductModels"/>
        public IEnumerable<IProductModel> GetAllPowerCableProductModels() => GetRepository<IProductModelRepository>().GetAllPowerCableProductModels();

        /// <inheritdoc cref="IDevicesController.GetAllSwitchDisconnectorProductModels"/>
        public IEnumerable<IProductModel> GetAllSwitchDisconnectorProductModels() => GetRepository<IProductModelRepository>().GetAllSwitchDisconnectorProductModels();

        /// <summary>
        /// Passes the required current through unchanged; which circuit breaker models qualify for
        /// it is decided by the repository's GetValidCircuitBreakerProductModels.
        /// </summary>
        public IEnumerable<IProductModel> GetValidCircuitBreakersProductModels(double current) => GetRepository<IProductModelRepository>().GetValidCircuitBreakerProductModels(current);

        /// <summary>
        /// Forwards the switch disconnector as given to the repository, which picks the power tag
        /// models that suit it; no argument check is made here.
        /// </summary>
        public IEnumerable<IProductModel> GetValidPowerTagProductModels(ISwitchDisconnector switchDisconnector) => GetRepository<IProductModelRepository>().GetValidPowerTagProductModels(switchDisconnector);
        
        /// <inheritdoc cref="IDevicesController.GetAllDevices"/>
        public IEnumerable<IDevice> GetAllDevices() => GetRepository<IDeviceRepository>().GetAll();

        /// <inheritdoc cref="IDevicesController.GetAllAuxiliaryContacts"/>
        public IEnumerable<IAuxiliaryContact> GetAllAuxiliaryContacts() => GetRepository<IAuxiliaryContactRepository>().GetAll();

        /// <inheritdoc cref="IDevicesController.GetAllContactors"/>
        public IEnumerable<IContactor> GetAllContactors() => GetRepository<IContactorRepository>().GetAll();

        /// <inheritdoc cref="IDevicesController.GetAllCurrnetTransformers"/>
        public IEnumerable<ICurrentTransformer> GetAllCurrnetTransformers() => GetRepository<ICurrentTransformerRepository>().GetAll();

        /// <inheritdoc cref="IDevicesController.GetValidCurrentTransformers"/>
        public IEnumerable<ICurrentTransformer> GetValidCurrentTransformers(IProductModel currentTransformerProductModel, ISwitchDisconnector switchDisconnector) => GetRepository<ICurrentTransformerRepository>().GetValidCurrentTransformers(currentTransformerProductModel, switchDisconnector);

        /// <inheritdoc cref="IDevicesController.GetAllCurveCircuitBreakers"/>
        public IEnumerable<ICurveCircuitBreaker> GetAllCurveCircuitBreakers() => GetRepository<ICurveCircuitBreakerRepository>().GetAll();

        /// <inheritdoc cref="IDevicesController.GetAllEnergyMeters"/>
        public IEnumerable<IEnergyMeter> GetAllEnergyMeters() => GetRepository<IEnergyMeterRepository>().GetAll();

        /// <inheritdoc cref="IDevicesController.GetValidEnergyMeters"/>
        public IEnumerable<IEnergyMeter> GetValidEnergyMeters(IProductModel energyMeterProductModel, ISwitchDisconnector switchDisconnector) => GetRepository<IEnergyMeterRepository>().GetValidEnergyMeters(energyMeterProductModel, switchDisconnector);

        /// <inheritdoc cref="IDevicesController.GetAllPowerCables"/>
        public IEnumerable<IPowerCable> GetAllPowerCables() => GetRepository<IPowerCableRepository>().GetAll();

        /// <inheritdoc cref="IDevicesController.GetAllPowerTags"/>
        public IEnumerable<IPowerTag> GetAllPowerTags() => GetRepository<IPowerTagRepository>().GetAll();

        /// <inheritdoc cref="IDevicesController.GetValidPowerTags"/>
        public IEnumerable<IPowerTag> GetValidPowerTags(IProductModel powerTagProductModel, ISwitchDisconnector switchDisconnector) => GetRepository<IPowerTagRepository>().GetValidPowerTags(powerTagProductModel, switchDisconnector);

        /// <inheritdoc cref="IDevicesController.GetAllRemoteControlDevices"/>
        public IEnumerable<IRemoteControlDevice> GetAllRemoteControlDevices() => GetRepository<IRemoteControlDeviceRepository>().GetAll();

        /// <inheritdoc cref="IDevicesController.GetAllResidualCurrentCircuitBreaker"/>
        public IEnumerable<IResidualCurrentCircuitBreaker> GetAllResidualCurrentCircuitBreaker() => GetRepository<IResidualCurrentCircuitBreakerRepository>().GetAll();

        /// <inheritdoc cref="IDevicesController.GetAllSwitchDisconnectors"/>
        public IEnumerable<ISwitchDisconnector> GetAllSwitchDisconnectors() => GetRepository<ISwitchDisconnectorRepository>().GetAll();

        /// <inheritdoc cref="IDevicesController.GetProductModel"/>
        public IProductModel GetProductModel(int productModelId) => GetRepository<IProductModelRepository>().GetProductModel(productModelId);

        /// <inheritdoc cref="IDevicesController.GetProduct"/>
        public IProduct GetProduct(int productModelId, int productIndex) => GetRepository<IProductModelRepository>().GetProduct(productModelId, productIndex);

        /// <inheritdoc cref="IDevicesController.GetAuxiliaryDeviceType"/>
        public IAuxiliaryDeviceType GetAuxiliaryDeviceType(string name) => GetRepository<IAuxiliaryDeviceTypeRepository>().GetAuxiliaryDeviceType(name);

        /// <inheritdoc cref="IDevicesController.GetBreakingCapacityCode"/>
        public IBreakingCapacityCode GetBreakingCapacityCode(string name) => GetRepository<IBreakingCapacityCodeRepository>().GetBreakingCapacityCode(name);

        /// <inheritdoc cref="IDevicesController.GetContacts"/>
        public IContacts GetContacts(string name) => GetRepository<IContactsRepository>().GetContacts(name);

        /// <inheritdoc cref="IDevicesController.GetCurve"/>
        public ICurve GetCurve(string name) => GetRepository<ICurveRepository>().GetCurve(name);

        /// <inheritdoc cref="IDevicesController.GetEarthLeakageProtectionClass"/>
        public IEarthLeakageProtectionClass GetEarthLeakageProtectionClass(string name) => GetRepository<IEarthLeakageProtectionClassRepository>().GetEarthLeakageProtectionClass(name);

        /// <inheritdoc cref="IDevicesController.GetMaterial"/>
        public IMaterial GetMaterial(string materialShortName) => GetRepository<IMaterialRepository>().GetMaterial(materialShortName);

        /// <inheritdoc cref="IDevicesController.GetMountingLocation"/>
        public IMountingLocation GetMountingLocation(string name) => GetRepository<IMountingLocationRepository>().GetMountingLocation(name);

        /// <inheritdoc cref="IDevicesController.GetPoles"/>
        public IPoles GetPoles(string name) => GetRepository<IPolesRepository>().GetPoles(name);

        /// <inheritdoc cref="IDevicesController.GetPowerCableProductModelDictionaty"/>
        public Dictionary<int, IProductModel> GetPowerCableProductModelDictionaty()
              => GetRepository<IProductModelRepository>().GetPowerCableProductModelDictionaty();

        /// <inheritdoc cref="IDevicesController.GetCurveDictionary"/>
        public Dictionary<string, ICurve> GetCurveDictionary()
                    => GetRepository<ICurveRepository>().GetCurveDictionary();

        /// <inheritdoc cref="IDevicesController.GetCurveDictionary"/>
        public Dictionary<string, ICurve> GetCurveDictionary(IEnumerable<string> curveNames)
                    => GetRepository<ICurveRepository>().GetCurveDictionary(curveNames);

        /// <inheritdoc cref="IDevicesController.GetPolesDictionary"/>
        public Dictionary<string, IPoles> GetPolesDictionary()
                    => GetRepository<IPolesRepository>().GetPolesDictionary();

        /// <inheritdoc cref="IDevicesController.GetPolesDictionary"/>
        public Dictionary<string, IPoles> GetPolesDictionary(IEnumerable<string> polesNames)
                    => GetRepository<IPolesRepository>().GetPolesDictionary(polesNames);

        /// <inheritdoc cref="IDevicesController.GetEarthLeakageProtectionClassDictionary"/>
        public Dictionary<string, IEarthLeakageProtectionClass> GetEarthLeakageProtectionClassDictionary()
                    => GetRepository<IEarthLeakageProtectionClassRepository>().GetEarthLeakageProtectionClassDictionary();

        /// <inheritdoc cref="IDevicesController.GetEarthLeakageProtectionClassDictionary"/>
        public Dictionary<string, IEarthLeakageProtectionClass> GetEarthLeakageProtectionClassDictionary(IEnumerable<string> earthLeakageProtectionClassNames)
                    => GetRepository<IEarthLeakageProtectionClassRepository>().GetEarthLeakageProtectionClassDictionary(earthLeakageProtectionClassNames);


        #region Implementation of IDisposable

        /// <summary>
        /// Follows the dispose pattern: disposing is true when called from the public Dispose, and
        /// only then are the context and its connection released.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // Makes repeated Dispose calls harmless: a second call returns here without touching
            // the already disposed context.
            if (_disposed)
            {
                return;
            }
            if (disposing)
            {
                // The connection is closed explicitly because the constructor opened it; the
                // null-conditional skips both steps when no context is held.
                _dbContext?.Database.Connection.Close();
                _dbContext?.Dispose();
                _dependencyResolver?.Dispose();
            }
            // Marked even when disposing is false, so any later query still fails through
            // AssertIsDisposed.
            _disposed = true;
        }

        /// <inheritdoc />
        public void Dispose()
        {
            // Runs the shared dispose path with disposing set, which closes the connection and
            // disposes the context.
            Dispose(true);
            // Everything is already released at this point, so the runtime is told not to run a
            // finalizer for this object.
            GC.SuppressFinalize(this);
        }

        #endregion Implementation of IDisposable

        #endregion Implementation of IDevicesController
    }
}
