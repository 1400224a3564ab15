/*
 * Wraps a Ninject kernel so callers can get the device repositories and the database context by
 * interface. The constructor registers every interface-to-class binding on the kernel it is given.
 * GetService resolves a requested type and turns any ConstructorArg values into Ninject
 * constructor arguments. Dispose releases the kernel, and after that GetService throws instead of
 * using the disposed kernel.
 */
using System;
using DraneDex.DevicesDataBase.Context;
using DraneDex.DevicesDataBase.Repository;
using DraneDex.DevicesDataBase.Repository.Specific;
using Ninject;
using Ninject.Parameters;
using System.Data.Entity;
using System.Linq;
using ConstructorArg = DraneDex.DevicesDataBase.Controller.ConstructorArg;

namespace DraneDex.DevicesDataBase.Controller
{
    public class DependencyResolver : IDisposable
    {
        #region Private fields

        /// <summary>
        /// The resolver owns this kernel from construction on: Dispose disposes it, so the caller
        /// should not keep using it afterwards.
        /// </summary>
        private readonly IKernel _kernel;
        
        /// <summary>
        /// Only Dispose sets this flag. GetService checks it before every resolution, and Dispose
        /// checks it so that repeated calls do nothing.
        /// </summary>
        private bool _disposed;

        #endregion


        #region Constructors

        public DependencyResolver(IKernel kernel)
        {
            _kernel = kernel;
            // The bindings are added to the kernel that was passed in. If that kernel already
            // binds one of these interfaces, it ends up with two bindings for it, and Ninject
            // treats that as ambiguous when resolving. The bindings use Ninject's default
            // transient scope, so each resolution builds new instances, including a new
            // SytaDorDevicesContext wherever a DbContext is requested.
            AddBindings();
        }

        #endregion


        #region Public methods

        /// <summary>
        /// Dependencies mapping
        /// </summary>
        private void AddBindings()
        {
            // Data Base Context
            _kernel.Bind<DbContext>().To<SytaDorDevicesContext>();

            // Repositories mappings
            _kernel.Bind<IAuxiliaryContactRepository>().To<AuxiliaryContactRepository>();
            _kernel.Bind<IAuxiliaryDeviceTypeRepository>().To<AuxiliaryDeviceTypeRepository>();
            _kernel.Bind<IBreakingCapacityCodeRepository>().To<BreakingCapacityCodeRepository>();
            _kernel.Bind<IContactsRepository>().To<ContactsRepository>();
            _kernel.Bind<IContactorRepository>().To<ContactorRepository>();
            _kernel.Bind<ICurrentTransformerRepository>().To<CurrentTransformerRepository>();
            _kernel.Bind<ICurveRepository>().To<CurveRepository>();
            _kernel.Bind<ICurveCircuitBreakerRepository>().To<CurveCircuitBreakerRepository>();
            _kernel.Bind<IDeviceRepository>().To<DeviceRepository>();
            _kernel.Bind<IDeviceSizeRepository>().To<DeviceSizeRepository>();
            _kernel.Bind<IEnergyMeterRepository>().To<EnergyMeterRepository>();
            _kernel.Bind<IEarthLeakageProtectionClassRepository>().To<EarthLeakageProtectionClassRepository>();
            _kernel.Bind<IMaterialRepository>().To<MaterialRepository>();
            _kernel.Bind<IMountingLocationRepository>().To<MountingLocationRepository>();
            _kernel.Bind<IPolesRepository>().To<PolesRepository>();
            _kernel.Bind<IPowerCableRepository>().To<PowerCableRepository>();
            _kernel.Bind<IPowerTagRepository>().To<PowerTagRepository>();
            _kernel.Bind<IProductModelRepository>().To<ProductModelRepository>();
            _kernel.Bind<IRemoteControlDeviceRepository>().To<RemoteControlDeviceRepository>();
            _kernel.Bind<IResidualCurrentCircuitBreakerRepository>().To<ResidualCurrentCircuitBreakerRepository>();
            _kernel.Bind<ISwitchDisconnectorRepository>().To<SwitchDisconnectorRepository>();
        }

        /// <summary>
        /// Throws if the resolver has already been disposed
        /// </summary>
        private void AssertIsDisposed()
        {
            if (_disposed)
            {
                throw new InvalidOperationException("Invoking method from disposed instance");
            }
        }

        /// <summary>
        /// Create an instance of given type; the instance has all dependency injected into its public properties
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="constructorArgs"> Constructor arguments </param>
        /// <returns> An instance resolved for the service </returns>
        public T GetService<T>(params ConstructorArg[] constructorArgs)
        {
            AssertIsDisposed();
            // With no arguments, the plain Get is used. Otherwise each ConstructorArg becomes a
            // ConstructorArgument matched by constructor parameter name: an arg named "context"
            // supplies the constructor parameter called context and overrides what the kernel
            // would inject there.
            return constructorArgs.Length == 0 ? _kernel.Get<T>() : _kernel.Get<T>(constructorArgs.Select(x => new global::Ninject.Parameters.ConstructorArgument(x.Name, x.Value)).ToArray<global::Ninject.Parameters.IParameter>());
        }

        /// <summary>
        /// Dispose the resolver
        /// </summary>
        public void Dispose()
        {
            // Repeated calls return here, so the kernel is disposed at most once.
            if (_disposed) return;
            _kernel?.Dispose();
            _disposed = true;
        }

        #endregion
    }
}
