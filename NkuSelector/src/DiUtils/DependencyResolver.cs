/*
 * Wraps a Ninject kernel. The constructor binds DbContext to NkuContext and each repository
 * interface to its class, and GetService resolves types through the kernel, optionally overriding
 * named constructor parameters. Once Dispose has run, the kernel is disposed and any later
 * GetService call throws InvalidOperationException.
 */
using System;
using System.Linq;
using NkuSelector.Context;
using NkuSelector.Repository;
using NkuSelector.Repository.Specific;
using Ninject;
using Ninject.Parameters;

namespace NkuSelector.DiUtils
{
    public class DependencyResolver
    {
        private readonly IKernel _kernel;
        private bool _disposed;

        public DependencyResolver(IKernel kernel)
        {
            _kernel = kernel;
            AddBindings();
        }

        /// <summary>
        /// Throws once Dispose has run. Despite the name, it passes while the instance is still
        /// live.
        /// </summary>
        private void AssertIsDisposed()
        {
            if (_disposed) throw new InvalidOperationException("Invoking method from disposed instance");
        }

        public T GetService<T>(params ConstructorArg[] constructorArgs)
        {
            AssertIsDisposed();
            // With no arguments Ninject resolves every dependency itself. Otherwise each pair
            // becomes a ConstructorArgument matched by parameter name. For example, ("context",
            // ctx) makes the constructor parameter named context receive ctx, while the other
            // parameters are still resolved.
            return constructorArgs.Length == 0
                ? _kernel.Get<T>()
                : _kernel.Get<T>(constructorArgs
                    .Select(x => new ConstructorArgument(x.Name, x.Value)).ToArray());
        }

        private void AddBindings()
        {
            // No scope is given, so Ninject's default transient scope applies, and each repository
            // resolution gets its own new NkuContext.
            _kernel.Bind<System.Data.Entity.DbContext>().To<NkuContext>();
            _kernel.Bind<IAutomationDegreeRepository>().To<AutomationDegreeRepository>();
            _kernel.Bind<IDimensionRepository>().To<DimensionRepository>();
            _kernel.Bind<IFrameRepository>().To<FrameRepository>();
            _kernel.Bind<IInputRepository>().To<InputRepository>();
            _kernel.Bind<IInputConnectionTypeRepository>().To<InputConnectionTypeRepository>();
            _kernel.Bind<IInputsNumberRepository>().To<InputsNumberRepository>();
            _kernel.Bind<ILineCabinetRepository>().To<LineCabinetRepository>();
            _kernel.Bind<IOutputRepository>().To<OutputRepository>();
            _kernel.Bind<IPanelDimensionRepository>().To<PanelDimensionRepository>();
            _kernel.Bind<IPanelOutputRepository>().To<PanelOutputRepository>();
            _kernel.Bind<IInletCabinetRepository>().To<InletCabinetRepository>();
            _kernel.Bind<ISectionalCabinetRepository>().To<SectionalCabinetRepository>();
            _kernel.Bind<ISectionsRelationRepository>().To<SectionsRelationRepository>();
            _kernel.Bind<IMountingTypeRepository>().To<MountingTypeRepository>();
            _kernel.Bind<IIpRepository>().To<IpRepository>();
            _kernel.Bind<IMaterialRepository>().To<MaterialRepository>();
            _kernel.Bind<IPanelTypeRepository>().To<PanelTypeRepository>();
            _kernel.Bind<ICurrentRepository>().To<CurrentRepository>();
        }

        /// <summary>
        /// Repeat calls return early, so the kernel is disposed at most once.
        /// </summary>
        public void Dispose()
        {
            if (_disposed) return;

            _kernel?.Dispose();

            _disposed = true;
        }
    }
}
