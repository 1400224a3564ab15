/*
 * Lets a caller list catalogue options, check a panel request and build a panel from the stored
 * cabinets. One database context is created with the controller and shared by every repository.
 * GetRepository resolves a repository on each call and hands it that shared context. GetPanel
 * validates the request against the catalogue lists, loads all three cabinet kinds and passes them
 * to PanelCalculator. Once Dispose has run, every public method throws, so an instance must not be
 * reused.
 */
namespace NkuSelector.Controller
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using DiUtils;
    using Context;
    using Logic;
    using Model;
    using Ninject;
    using NkuSelector.Helper;
    using Repository;
    using Request;
    using Response;

    /// <inheritdoc cref="IDisposable" />
    /// <inheritdoc cref="INkuController" />
    public class NkuController : INkuController, IDisposable
    {
        /// <summary>
        /// Set only by Dispose(bool) and checked first in GetRepository. The context field is never
        /// cleared, so this flag is the only thing that stops use after disposal.
        /// </summary>
        private bool _disposed;
        /// <summary>
        /// Name under which the shared context is passed to repository constructors through
        /// ConstructorArg in GetRepository.
        /// </summary>
        private const string DbContextParam = "dbContext";
        private readonly DependencyResolver _dependencyResolver;
        /// <summary>
        /// Created once per controller and shared by all repositories, so every query runs in the
        /// same session; it is disposed together with the controller.
        /// </summary>
        private readonly NkuContext _dbContext;

        /// <summary>Инициализация резолвера зависимостей и контекста базы данных</summary>
        public NkuController()
        {
            // Each controller builds its own kernel, so resolved services are not shared between
            // controller instances.
            _dependencyResolver = new DependencyResolver(new StandardKernel());
            // If the resolver yields null here, every later GetRepository call throws from
            // AssertContextIsNotNull.
            _dbContext = _dependencyResolver.GetService<NkuContext>();
        }
        
        /// <summary>Вызвать исключение если контекст базы равен <paramref name="null"/></summary>
        /// <exception cref="InvalidOperationException"></exception>
        private void AssertContextIsNotNull()
        {
            if (_dbContext == null)
            {
                throw new InvalidOperationException($"DbContext already disposed");
            }
        }
        
        /// <summary>Вызвать исключение если контроллер был удалён</summary>
        /// <exception cref="InvalidOperationException"></exception>
        private void AssertIsDisposed()
        {
            if (_disposed)
            {
                throw new InvalidOperationException($"Invoking method from disposed instance");
            }
        }
        
        /// <summary>Получить репозиторий <paramref name="T"/> с контентом текущей сессии БД, вызвать исключение в случае ошибки</summary>
        /// <param><inheritdoc cref="IRepository{T}"/></param>
        /// <exception cref="InvalidOperationException"></exception>
        private T GetRepository<T>() where T : class
        {
            // The disposed check must come first: after Dispose the context is still non-null, so
            // the context check alone would let a disposed instance through.
            AssertIsDisposed();
            AssertContextIsNotNull();

            // T is a repository interface such as IPanelTypeRepository; the shared context is
            // supplied as its constructor argument.
            var repository = _dependencyResolver.GetService<T>(new ConstructorArg(DbContextParam, _dbContext));

            // A null result and a result of the wrong type get different messages, so the two
            // kinds of failure can be told apart.
            var result =
                repository ??
                throw new InvalidOperationException($"Dependency Resolver not initialized");

            return
                result as T ??
                throw new InvalidOperationException($"Unknown repository type: {typeof(T)}");
        }
        
        /// <inheritdoc cref="INkuController.GetAllPanelTypes"/>
        public IEnumerable<PanelType> GetAllPanelTypes()
        {
            return GetRepository<IPanelTypeRepository>().GetAll();
        }
        
        /// <inheritdoc cref="INkuController.GetAllCurrents"/>
        public IEnumerable<Current> GetAllCurrents()
        {
            return GetRepository<ICurrentRepository>().GetAll();
        }

        /// <inheritdoc cref="INkuController.GetAllAutomationDegrees"/>
        public IEnumerable<AutomationDegree> GetAllAutomationDegrees()
        {
            return GetRepository<IAutomationDegreeRepository>().GetAll();
        }
        
        /// <inheritdoc cref="INkuController.GetAllInputConnectionTypes"/>
        public IEnumerable<InputConnectionType> GetAllInputConnectionTypes()
        {
            return GetRepository<IInputConnectionTypeRepository>().GetAll();
        }

        /// <inheritdoc cref="INkuController.GetAllInputsNumber"/>
        public IEnumerable<InputsNumber> GetAllInputsNumber()
        {
            return GetRepository<IInputsNumberRepository>().GetAll();
        }
        
        /// <inheritdoc cref="INkuController.GetAllSectionsRelation"/>
        public IEnumerable<SectionsRelation> GetAllSectionsRelation()
        {
            return GetRepository<ISectionsRelationRepository>().GetAll();
        }

        /// <inheritdoc cref="INkuController.GetAllMountingTypes"/>
        public IEnumerable<MountingType> GetAllMountingTypes()
        {
            return GetRepository<IMountingTypeRepository>().GetAll();
        }

        /// <inheritdoc cref="INkuController.GetAllIps"/>
        public IEnumerable<Ip> GetAllIps()
        {
            // Unlike the other catalogue methods, this one uses GetAllEntitiesWithSubEntities
            // rather than GetAll.
            return GetRepository<IIpRepository>().GetAllEntitiesWithSubEntities();
        }
        
        /// <inheritdoc cref="INkuController.GetAllMaterials"/>
        public IEnumerable<Material> GetAllMaterials()
        {
            return GetRepository<IMaterialRepository>().GetAll();
        }

        /// <summary>Выполнить стандартные проверки для запроса <paramref name="request"/>, вызвать исключение не прошедшая проверка</summary>
        /// <exception cref="ArgumentException"></exception>
        private void CommonRequestValidate(NkuRequest request)
        {
            // Each check loads the full list and compares entries with Equals, so each request
            // value must equal a stored entry. Checks run in this order, and the first failure
            // wins: a request with both a bad panel type and a bad automation degree gets
            // "Incompatible Panel Type".
            var panelTypeRepository = GetRepository<IPanelTypeRepository>();
            if (!panelTypeRepository.GetAll().Any(x => x.Equals(request.PanelType)))
            {
                throw new ArgumentException("Incompatible Panel Type");
            }

            var automationDegreeRepository = GetRepository<IAutomationDegreeRepository>();
            if (!automationDegreeRepository.GetAll().Any(x => x.Equals(request.AutomationDegree)))
            {
                throw new ArgumentException("Incompatible Automation Degree");
            }

            var inputsNumberRepository = GetRepository<IInputsNumberRepository>();
            if (!inputsNumberRepository.GetAll().Any(x => x.Equals(request.InputsNumber)))
            {
                throw new ArgumentException("Incompatible Inputs Number");
            }

            var inputConnectionTypeRepository = GetRepository<IInputConnectionTypeRepository>();
            if (!inputConnectionTypeRepository.GetAll().Any(x => x.Equals(request.InputConnectionType)))
            {
                throw new ArgumentException("Incompatible Inputs Connection Type");
            }
            
            // The current value is checked by CurrentsHelper, not against the currents repository.
            if (!CurrentsHelper.IsValidCurrent(currentValue: request.CurrentValue))
            {
                throw new ArgumentException("Incorrect Current Value");
            }

            // An ordinal, case-sensitive match on the name. Only a panel type named exactly
            // "MainPanel" requires a sections relation; other types may leave it null.
            if (request.PanelType.Name == "MainPanel")
            {
                // Checked before the repository lookup so a missing relation gets its own message
                // instead of "Incompatible Sections Relations".
                if (request.SectionsRelation == null)
                {
                    throw new ArgumentException("Section Relation not specified");
                }
            
                var sectionsRelationRepository = GetRepository<ISectionsRelationRepository>();
                if (!sectionsRelationRepository.GetAll().Any(x => x.Equals(request.SectionsRelation)))
                {
                    throw new ArgumentException("Incompatible Sections Relations");
                }
            }
        }

        /// <inheritdoc cref="INkuController.GetPanel"/>
        public INkuResponse GetPanel(NkuRequest panelRequest)
        {
            // Validation runs before any cabinets are loaded, so an invalid request throws
            // ArgumentException without touching the cabinet tables.
            CommonRequestValidate(panelRequest);
            
            var inletCabinetRepository = GetRepository<IInletCabinetRepository>();
            var lineCabinetRepository = GetRepository<ILineCabinetRepository>();
            var sectionalCabinetRepository = GetRepository<ISectionalCabinetRepository>();
            
            // Every cabinet of each kind is loaded with its sub-entities, and choosing among them
            // is left to PanelCalculator.
            return PanelCalculator.CalculatePanel(
                panelRequest: panelRequest,
                inletCabinets: inletCabinetRepository.GetAllEntitiesWithSubEntities(),
                lineCabinets: lineCabinetRepository.GetAllEntitiesWithSubEntities(),
                sectionalCabinets: sectionalCabinetRepository.GetAllEntitiesWithSubEntities());
        }
        
        /// <inheritdoc cref="INkuController.GetCabinetByLabel"/>
        public Cabinet GetCabinetByLabel(string label)
        {
            // Search order is inlet, then line, then sectional. If a label exists in more than one
            // kind, the inlet cabinet is returned.
            var inletCabinetRepository = GetRepository<IInletCabinetRepository>();
            var inletCabinet = inletCabinetRepository.GetCabinetByLabel(label: label);
            // Returning early means the later repositories are not resolved or queried.
            if (inletCabinet != null) return inletCabinet;
            
            var lineCabinetRepository = GetRepository<ILineCabinetRepository>();
            var lineCabinet = lineCabinetRepository.GetCabinetByLabel(label: label);
            if (lineCabinet != null) return lineCabinet;

            var sectionalCabinetRepository = GetRepository<ISectionalCabinetRepository>();
            var sectionalCabinet = sectionalCabinetRepository.GetCabinetByLabel(label: label);

            // Whatever the sectional lookup returns is passed straight through, so a label found
            // in none of the three repositories yields that lookup's result.
            return sectionalCabinet;
        }
        
        /// <summary>Освободить ресурсы</summary>
        protected virtual void Dispose(bool disposing)
        {
            // A second call does nothing, so Dispose can safely be called more than once.
            if (_disposed)
            {
                return;
            }

            // The context is disposed only when disposing is true; with false, only the flag is
            // set.
            if (disposing)
            {
                _dbContext?.Dispose();
            }

            // Set on both paths, so any later GetRepository call throws.
            _disposed = true;
        }
        
        /// <inheritdoc cref="IDisposable.Dispose"/>
        public void Dispose()
        {
            Dispose(disposing: true);
            // Tells the garbage collector that no finalizer needs to run for this instance, since
            // cleanup is already done.
            GC.SuppressFinalize(this);
        }
    }
}
