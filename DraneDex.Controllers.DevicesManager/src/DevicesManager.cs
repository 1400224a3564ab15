using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using DraneDex.Controllers.Locker;
using DraneDex.Helpers.Common;
using DraneDex.Model.Elements.Devices;
using DraneDex.Model.Elements.Devices.ConcreteDevices;
using DraneDex.Model.Elements.Devices.ConcreteDevices.AdditionalPowerDevices;
using DraneDex.Model.Elements.Devices.ConcreteDevices.AuxiliaryDevices;
using DraneDex.Model.Elements.Devices.Settings;
using DraneDex.Model.Interfaces.Common;
using DraneDex.Model.Interfaces.Controllers;
using DraneDex.Model.Interfaces.Devices;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Enums.Devices;
using DraneDex.Model.Interfaces.Electrical.Enums;
using DraneDex.RevitManagers.DeviceConverter;
using DraneDex.RevitManagers.Families;
using DraneDex.ServicePrograms.Logger;
using DraneDex.Resources.Common.UserInterface;
using Newtonsoft.Json;

namespace DraneDex.Controllers.DevicesManager {
    /// <summary>
    /// Holds per-manager caches that are never invalidated, plus a static id counter shared by
    /// every manager in the process.
    /// </summary>
    public class DevicesManager : IDevicesManager {
        /// <summary>
        /// Filled on the first read of PowerCableProductModelDictionary and reused afterwards, so
        /// family cables added in Revit later are not seen.
        /// </summary>
        private Dictionary<int, IProductModel> _powerCableProductModelDictionary;
        /// <summary>
        /// The fields here and below start null and are filled by the lazy properties; a null
        /// result from the controller leaves them null, so the load is tried again on the next
        /// read.
        /// </summary>
        private Dictionary<string, ICurve> _curveDictionary;
        private Dictionary<string, IPoles> _polesDictionary;
        private Dictionary<string, IEarthLeakageProtectionClass> _earthLeakageProtectionClassDictionary;

        /// <summary>
        /// Stores only the controller and creates empty collections; no data is loaded until a
        /// property or lookup needs it.
        /// </summary>
        public DevicesManager(IDevicesController devicesController) {
            DevicesController = devicesController;
            NonDatabaseProductModels = new HashSet<int>();
            _productModels = new SortedDictionary<int, IProductModel>();
        }

        public IDevicesController DevicesController { get; }

        /// <summary>
        /// Builds a new list on every read with no caching: the database cables, then in Revit mode
        /// the cables converted from families. Each read queries the controller and converts the
        /// families again.
        /// </summary>
        public List<IProductModel> AllPowerCableProductModels {
            get {
                // ToList copies the controller result, so the AddRange below never changes the
                // controller's own collection.
                var result = DevicesController.GetAllPowerCableProductModels().ToList();
                if (StartConfiguration.IsRevitMode)
                    result.AddRange(new RevitFamilyToDevicesConverter().Convert(DeviceType.PowerCable));

                return result;
            }
        }

        /// <summary>
        /// The four properties below are uncached pass-throughs; each read asks the controller
        /// again and returns a new list that the caller may change.
        /// </summary>
        public List<IProductModel> AllCircuitBreakerProductModels
            => DevicesController.GetAllCircuitBreakerProductModels().ToList();

        public List<IProductModel> AllCurrentTransformerProductModels
            => DevicesController.GetAllCurrnetTransformerProductModels().ToList();

        public List<IProductModel> AllSwitchDisconnectorProductModels
            => DevicesController.GetAllSwitchDisconnectorProductModels().ToList();

        public List<IProductModel> AllEnergyMeterProductModels
            => DevicesController.GetAllEnergyMeterProductModels().ToList();

        /// <summary>
        /// ShowNonDatabaseProductModels reports this set and then replaces it with a new empty set,
        /// so a reference held by a caller goes stale after a report.
        /// </summary>
        public HashSet<int> NonDatabaseProductModels { get; private set; }

        /// <summary>
        /// Id-keyed cache shared by GetProductModel and the family variant of GetDevice; the latter
        /// may overwrite an entry that the database filled.
        /// </summary>
        private readonly SortedDictionary<int, IProductModel> _productModels;
        /// <summary>
        /// Static, so ids are unique across every manager instance; each Add/Replace call
        /// post-increments it, and the first instance gets 0.
        /// </summary>
        private static int _newId;

        public IAuxiliaryDeviceType GetAuxiliaryDeviceType(string name)
            => DevicesController.GetAuxiliaryDeviceType(name);

        /// <summary>
        /// Returns null when the table could not be loaded or has no such name; a null name makes
        /// Dictionary.TryGetValue throw ArgumentNullException.
        /// </summary>
        public ICurve GetCurve(string name)
            => CurveDictionary != null && CurveDictionary.TryGetValue(name, out var value) ? value : null;

        /// <summary>
        /// Same lookup pattern as GetCurve, over the earth-leakage protection class table.
        /// </summary>
        public IEarthLeakageProtectionClass GetEarthLeakageProtectionClass(string name) {
            return EarthLeakageProtectionDictionary != null &&
                   EarthLeakageProtectionDictionary.TryGetValue(name, out var value)
                ? value
                : null;
        }

        public IMountingLocation GetMountingLocation(string name) => DevicesController.GetMountingLocation(name);

        /// <summary>
        /// Same lookup pattern, over the poles table; GetValidRemoteControlDevices uses it for
        /// fixed pole names.
        /// </summary>
        public IPoles GetPoles(string name) =>
            PolesDictionary != null && PolesDictionary.TryGetValue(name, out var value) ? value : null;

        /// <summary>
        /// Checks the cache first and then asks the controller. Only non-null results are cached,
        /// so an id the database lacks is queried again on every call.
        /// </summary>
        public IProductModel GetProductModel(int productModelId) {
            if (_productModels.TryGetValue(productModelId, out var productModel))
                return productModel;

            productModel = DevicesController.GetProductModel(productModelId);

            if (productModel != null)
                _productModels.Add(productModelId, productModel);

            return productModel;
        }

        /// <summary>
        /// Returns null when the instance, its product or its product model is missing; otherwise
        /// it resolves again by model id and product index.
        /// </summary>
        public IDevice GetDevice(IDeviceInstance deviceInstance) {
            var product = deviceInstance?.Product;
            var productModel = deviceInstance?.ProductModel;
            return product != null && productModel != null ? GetDevice(productModel.Id, product.Index) : null;
        }

        /// <summary>
        /// Resolves the model through the cache, so the model may come from a family if the family
        /// variant stored it first. A missing model logs a warning unless showWarning is false; a
        /// missing product index or a null product gives null without a warning.
        /// </summary>
        public IDevice GetDevice(int productModelId, int productIndex, bool showWarning = true) {
            var productModel = GetProductModel(productModelId);
            if (productModel == null) {
                if (showWarning)
                    Logger.Warn($"{nameof(IProductModel)} [{productModelId}] was not found in the database.");

                return null;
            }

            // Products is keyed by product index, not by position; a stored null product yields
            // null through the ?. operator.
            return productModel.Products.TryGetValue(productIndex, out var product) ? product?.Device : null;
        }

        /// <summary>
        /// Converts all families of the given type on each call and picks the model whose Id
        /// matches; no database query is made here.
        /// </summary>
        public IDevice GetDevice(DeviceType deviceType, int productModelId, int productIndex, bool showWarning = true) {
            var productModel = new RevitFamilyToDevicesConverter().Convert(deviceType)
                .FirstOrDefault(n => n.Id == productModelId);

            if (productModel == null) {
                if (showWarning)
                    Logger.Warn($"{nameof(IProductModel)} [{productModelId}] was not found among families.");

                return null;
            }

            // The indexer overwrites any cached database model with the same id, so later
            // GetProductModel calls return this family model.
            _productModels[productModelId] = productModel;
            return productModel.Products.TryGetValue(productIndex, out var product) ? product?.Device : null;
        }

        /// <summary>
        /// Built once: the controller's dictionary, extended in Revit mode with family cables keyed
        /// by Id. The dictionary the controller returns is extended in place.
        /// </summary>
        public Dictionary<int, IProductModel> PowerCableProductModelDictionary {
            get {
                if (_powerCableProductModelDictionary == null) {
                    _powerCableProductModelDictionary = DevicesController.GetPowerCableProductModelDictionaty();
                    if (StartConfiguration.IsRevitMode)
                        _powerCableProductModelDictionary.AddRange(
                            new RevitFamilyToDevicesConverter().Convert(DeviceType.PowerCable)
                                .ToDictionary(n => n.Id, n => n));
                }

                return _powerCableProductModelDictionary;
            }
        }

        /// <summary>
        /// The ?? assignment caches the first non-null table; ?. on the controller turns a missing
        /// controller into null instead of an exception.
        /// </summary>
        public Dictionary<string, ICurve> CurveDictionary
            => _curveDictionary ?? (_curveDictionary = DevicesController?.GetCurveDictionary());

        public Dictionary<string, IPoles> PolesDictionary
            => _polesDictionary ?? (_polesDictionary = DevicesController?.GetPolesDictionary());

        public Dictionary<string, IEarthLeakageProtectionClass> EarthLeakageProtectionDictionary
            => _earthLeakageProtectionClassDictionary ??
               (_earthLeakageProtectionClassDictionary = DevicesController?.GetEarthLeakageProtectionClassDictionary());

        /// <summary>
        /// Gathers candidate models in three steps: all additional power models from the
        /// controller, plus energy meters when isPanel is true, plus the models compatible with the
        /// device whose first device is an IAdditionalDevice. Returns an empty list for a null
        /// device.
        /// </summary>
        public List<IProductModel> GetValidAdditionalDeviceModels<T>(IDevice device,
            ICollection<T> existDeviceInstances, IDeviceInstance selectedDevice, bool isPanel) {
            if (device == null) return new List<IProductModel>();

            var additionalProductModels = new List<IProductModel>(DevicesController.GetAllAdditionPowerProductModels());

            if (isPanel)
                additionalProductModels.AddRange(AllEnergyMeterProductModels);

            additionalProductModels.AddRange(device.ProductModel.CompatibleProductModels.Where(n =>
                n.Devices.FirstOrDefault() is IAdditionalDevice));

            // OfType drops entries that are not IDeviceInstance, so only real device instances
            // count toward weight and class limits.
            var result = GetValidDeviceModels(additionalProductModels,
                existDeviceInstances.OfType<IDeviceInstance>().ToList(), selectedDevice);

            // A residual current circuit breaker may not receive another device of that kind, so
            // models whose device type inherits the interface are removed.
            if (device is IResidualCurrentCircuitBreaker)
                result = result.Where(n => !n.DeviceInheritanceInterface(typeof(IResidualCurrentCircuitBreaker)))
                    .ToList();

            return result;
        }

        /// <summary>
        /// Candidates are the compatible models of the instance's own device whose first device is
        /// auxiliary; the instance's current auxiliary list supplies the limits.
        /// </summary>
        public List<IProductModel> GetValidAuxiliaryDeviceModels(IDeviceInstance deviceInstance,
            IDeviceInstance selectedDeviceInstance) {
            if (deviceInstance == null)
                return new List<IProductModel>();

            var compatibleAuxiliaryDevices = new List<IProductModel>(deviceInstance.Device.ProductModel
                .CompatibleProductModels.Where(n => n.Devices.FirstOrDefault() is IAuxiliaryDevice));

            return GetValidDeviceModels(compatibleAuxiliaryDevices, deviceInstance.AuxiliaryDevices,
                selectedDeviceInstance);
        }

        /// <summary>
        /// Same as the overload above, but the caller supplies the device and the list of existing
        /// instances separately.
        /// </summary>
        public List<IProductModel> GetValidAuxiliaryDeviceModels(IDevice device,
            IList<IDeviceInstance> existDeviceInstances, IDeviceInstance selectedDevice) {
            if (device == null)
                return new List<IProductModel>();

            var compatibleAuxiliaryDevices = new List<IProductModel>(device.ProductModel.CompatibleProductModels.Where(
                n => n.Devices.FirstOrDefault() is IAuxiliaryDevice));

            return GetValidDeviceModels(compatibleAuxiliaryDevices, existDeviceInstances, selectedDevice);
        }

        /// <summary>
        /// Pass-through; ToList gives the caller its own list.
        /// </summary>
        public List<IProductModel> GetValidCircuitBreakersProductModels(double current) =>
            DevicesController.GetValidCircuitBreakersProductModels(current).ToList();

        public List<IProductModel> GetValidPowerTagModels(ISwitchDisconnector switchDisconnector) =>
            DevicesController.GetValidPowerTagProductModels(switchDisconnector).ToList();

        /// <summary>
        /// Keeps only the models that have at least one valid device for this element. The filter
        /// is deferred, so GetValidDevices runs when the result is enumerated, once per model.
        /// </summary>
        public IEnumerable<IProductModel> GetProductModels(SelectMode selectMode, IPowerElectrical powerElectrical)
            => GetProductModels(selectMode)
                .Where(n => GetValidDevices(powerElectrical, n).OfType<IDevice>().Any());

        /// <summary>
        /// Maps a selection mode to the list of models it offers. The three cable modes and the
        /// three breaker modes share a list, None yields an empty list, and the modes whose lists
        /// are built elsewhere throw with the method to use.
        /// </summary>
        public IEnumerable<IProductModel> GetProductModels(SelectMode selectMode) {
            switch (selectMode) {
                case SelectMode.None:
                    return new List<IProductModel>();

                case SelectMode.PowerCable:
                case SelectMode.SelectCable:
                case SelectMode.PickCable:
                    return AllPowerCableProductModels;

                case SelectMode.Contactor:
                    // The mode text is passed as the exception's parameter-name argument, not as
                    // its message.
                    throw new ArgumentOutOfRangeException($"{selectMode}");

                case SelectMode.CircuitBreaker:
                case SelectMode.SelectCircuitBreaker:
                case SelectMode.PickCircuitBreaker:
                    return AllCircuitBreakerProductModels;

                case SelectMode.SwitchDisconnector:
                    return AllSwitchDisconnectorProductModels;

                case SelectMode.EnergyMeter:
                    return AllEnergyMeterProductModels;

                case SelectMode.PowerTag:
                    throw new ArgumentException("Use 'AbstractDevicesTableViewModel.SetPowerTagProductModels' method.");

                case SelectMode.CurrentTransformer:
                    return AllCurrentTransformerProductModels;

                case SelectMode.AdditionalPowerDevice:
                    throw new ArgumentException("Use 'AbstractDevicesTableViewModel.SetAdditionalPowerProductModels' method.");

                case SelectMode.PanelAdditionalPowerDevice:
                    throw new ArgumentException("Use 'AbstractDevicesTableViewModel.SetPanelAdditionalProductModels' method.");

                case SelectMode.AuxiliaryDevices:
                    throw new ArgumentException("Use 'AbstractDevicesTableViewModel.SetAuxiliaryProductModels' method.");

                default:
                    throw new ArgumentOutOfRangeException($"{selectMode}");
            }
        }

        /// <summary>
        /// Dispatches on the model's class-name string, compared with nameof of the concrete
        /// classes, so renaming a class changes the match. A null model or class name gives an
        /// empty list; any other unlisted name throws.
        /// </summary>
        public IEnumerable GetValidDevices(IPowerElectrical powerElectrical, IProductModel productModel) {
            switch (productModel?.ProductClassName) {
                case nameof(PowerCable):
                    // Passes null for neutralCore and checks against the devices of the element's
                    // reference electrical.
                    return GetValidPowerCables(powerElectrical.ReferenceElectrical.Devices, productModel, null);

                case nameof(Contactor):
                case nameof(SwitchDisconnector):
                    // The circuit is the reference electrical itself or the circuit of an element;
                    // its power cable is passed on so that the switching devices can be checked
                    // for cable cores.
                    var electrical = powerElectrical.ReferenceElectrical;
                    var electricalCircuit = electrical.IsElectricalCircuit
                        ? electrical.AsElectricalCircuit
                        : electrical.AsElectricalElement?.ElectricalCircuit;

                    return GetValidPowerElectricalDevices(powerElectrical, productModel,
                        electricalCircuit?.PowerElectricalCircuit.PowerCable);

                case nameof(ResidualCurrentCircuitBreaker):
                    return GetValidResidualCurrentCircuitBreakers(powerElectrical, productModel);

                case nameof(CurveCircuitBreaker):
                case nameof(TripUnitCircuitBreaker):
                case nameof(ResidualCurrentBreakerOvercurrentProtection):
                    return GetValidCircuitBreakers(powerElectrical, productModel);

                case nameof(RemoteControlDevice):
                    return GetValidRemoteControlDevices(powerElectrical, productModel);

                case nameof(AuxiliaryContact):
                    // Auxiliary contacts are not filtered; all devices are returned, ordered by
                    // Id.
                    return productModel.Devices.OrderBy(n => n.Id);

                case nameof(EnergyMeter):
                    return GetValidEnergyMeters(productModel, powerElectrical.ReferenceElectrical.Devices.CircuitBreaker);

                case nameof(PowerTag):
                    return GetValidPowerTags(productModel, powerElectrical.ReferenceElectrical.Devices.CircuitBreaker);

                case nameof(CurrentTransformer):
                    return GetValidCurrentTransformers(productModel, powerElectrical.ReferenceElectrical.Devices.CircuitBreaker);

                case null:
                    return new List<Device>();

                default:
                    throw new ArgumentOutOfRangeException(
                        "Device converter is not define for " + productModel?.ProductClassName);

            }
        }

        public IEnumerable<ISwitchDisconnector> GetValidCircuitBreakers(IPowerElectrical powerElectrical,
            IProductModel circuitBreakerProductModel) {
            // Only circuits and panels are supported; any other ElectricalType throws with the
            // runtime type of the argument.
            switch (powerElectrical.ElectricalType) {
                case ElectricalType.ElectricalCircuit:
                    return GetValidCircuitBreakers(powerElectrical.ReferenceAsElectricalCircuit,
                        circuitBreakerProductModel);

                case ElectricalType.ElectricalPanel:
                    return GetValidCircuitBreakers(powerElectrical.ReferenceAsElectricalPanel,
                        circuitBreakerProductModel);

                default:
                    throw new ArgumentOutOfRangeException(nameof(powerElectrical), powerElectrical?.GetType(),
                        new ArgumentOutOfRangeException().Message);
            }
        }

        /// <summary>
        /// Orders the devices by Id first, so the filtered result keeps Id order, then estimates
        /// the current from the circuit's power electrical.
        /// </summary>
        public IEnumerable<ISwitchDisconnector> GetValidCircuitBreakers(IElectricalCircuit electricalCircuit,
            IProductModel circuitBreakerProductModel) {
            var circuitBreakers = circuitBreakerProductModel.Devices.OrderBy(n => n.Id).OfType<ISwitchDisconnector>();
            var estimateCurrent = DevicesManagerHelper.GetEstimateCurrentWithDeviation(
                electricalCircuit.PowerElectrical);

            return GetValidCircuitBreakers(electricalCircuit, circuitBreakers, estimateCurrent);
        }

        public IEnumerable<ISwitchDisconnector> GetValidCircuitBreakers(IElectricalCircuit electricalCircuit,
            IEnumerable<ISwitchDisconnector> circuitBreakers, double estimateCurrent) {
            var powerElectrical = electricalCircuit.PowerElectrical;
            var cable = electricalCircuit.Devices.Cable;

            // Each breaker must pass the pole, cable-core and current checks; the cable-current
            // check is skipped for devices of the plain SwitchDisconnector type. The Where is
            // deferred, so it runs on enumeration.
            return circuitBreakers.Where(n => DevicesManagerHelper.IsPolesCompatible(powerElectrical, n) &&
                                              DevicesManagerHelper.IsCableCoresCompatible(cable, n) &&
                                              DevicesManagerHelper.IsCurrentCompatible(n, estimateCurrent) &&
                                              (DevicesManagerHelper.IsValidSwitchDisconnectorType(n,
                                                   SwitchDisconnectorType.SwitchDisconnector) ||
                                               DevicesManagerHelper.IsCableCurrentCompatible(electricalCircuit, cable,
                                                   n)));
        }

        /// <summary>
        /// Panel variant: only the pole and current checks apply, there is no cable test, and the
        /// result is in the model's own device order rather than sorted by Id.
        /// </summary>
        private static IEnumerable<ISwitchDisconnector> GetValidCircuitBreakers(IElectricalPanel electricalPanel,
            IProductModel circuitBreakerProductModel) {
            var powerElectrical = electricalPanel.PowerElectrical;
            var estimateCurrent = DevicesManagerHelper.GetEstimateCurrentWithDeviation(powerElectrical);

            return circuitBreakerProductModel.Devices.OfType<ISwitchDisconnector>().Where(n =>
                DevicesManagerHelper.IsPolesCompatible(powerElectrical, n) &&
                DevicesManagerHelper.IsCurrentCompatible(n, estimateCurrent));
        }

        public IEnumerable<ICurrentTransformer> GetValidCurrentTransformers(IProductModel currentTransformerProductModel,
            ISwitchDisconnector circuitBreaker)
            => DevicesController.GetValidCurrentTransformers(currentTransformerProductModel, circuitBreaker)
                .OrderBy(n => n.Id);

        /// <summary>
        /// Filters any electrical device by current, poles and the given cable's cores, then sorts
        /// by Id; the IElectricalDevice sequence is returned as IEnumerable&lt;IDevice&gt; through
        /// covariance.
        /// </summary>
        public IEnumerable<IDevice> GetValidPowerElectricalDevices(IPowerElectrical powerElectrical,
            IProductModel deviceProductModel, IPowerCable powerCable) {
            var devices = deviceProductModel.Devices.OfType<IElectricalDevice>();
            var estimateCurrent = DevicesManagerHelper.GetEstimateCurrentWithDeviation(powerElectrical);

            return devices.Where(n => DevicesManagerHelper.IsCurrentCompatible(n, estimateCurrent) &&
                                      DevicesManagerHelper.IsPolesCompatible(powerElectrical, n) &&
                                      DevicesManagerHelper.IsCableCoresCompatible(powerCable, n)).OrderBy(n => n.Id);
        }

        public IEnumerable<IEnergyMeter> GetValidEnergyMeters(IProductModel energyMeterProductModel,
            ISwitchDisconnector switchDisconnector)
            => DevicesController.GetValidEnergyMeters(energyMeterProductModel, switchDisconnector).OrderBy(n => n.Id);

        /// <summary>
        /// Returns an empty list when the container is not tied to a circuit or panel. The
        /// estimated current comes from the circuit, and the cable count from the container.
        /// </summary>
        public IEnumerable<IPowerCable> GetValidPowerCables(IElectricalDeviceContainer electricalDeviceContainer,
            IProductModel powerCableProductModel, bool? neutralCore) {
            var electricalCircuit = GetElectricalCircuit(electricalDeviceContainer);
            if (electricalCircuit == null) return new List<IPowerCable>();

            var powerCables = powerCableProductModel.Devices.OfType<IPowerCable>();
            var cablesCount = electricalDeviceContainer.CablesCount;
            var estimateCurrent = DevicesManagerHelper.GetEstimateCurrentWithDeviation(electricalCircuit.PowerElectrical);

            return GetValidPowerCables(electricalDeviceContainer, powerCables, estimateCurrent, cablesCount,
                neutralCore);
        }

        /// <summary>
        /// Resolves the circuit again, so this overload also works when called directly. A null
        /// powerCables yields null rather than an empty list because of ?.
        /// </summary>
        public IEnumerable<IPowerCable> GetValidPowerCables(IElectricalDeviceContainer electricalDeviceContainer,
            IEnumerable<IPowerCable> powerCables, double estimateCurrent, int cablesCount, bool? neutralCore) {
            var electricalCircuit = GetElectricalCircuit(electricalDeviceContainer);
            if (electricalCircuit == null) return new List<IPowerCable>();

            // The container's device poles feed the core check together with the cable count and
            // the neutralCore flag, which is passed through unchanged.
            var devicePoles = DevicesManagerHelper.GetDevicePoles(electricalDeviceContainer);

            return powerCables?.Where(n =>
                    DevicesManagerHelper.IsCableHasValidCores(n, electricalCircuit, cablesCount, devicePoles,
                        neutralCore) && DevicesManagerHelper.IsValidCableCurrent(electricalCircuit, n, estimateCurrent, cablesCount))
                .OrderBy(n => n.Id)
                .ToList();
        }

        /// <summary>
        /// A circuit maps to itself and a panel to its feeding circuit, which can be null; every
        /// other type gives null.
        /// </summary>
        private static IElectricalCircuit GetElectricalCircuit(IElectricalDeviceContainer electricalDeviceContainer) {
            var electrical = electricalDeviceContainer.ReferenceElectrical;
            switch (electrical.ElectricalType) {
                case ElectricalType.ElectricalCircuit:
                    return electrical.AsElectricalCircuit;

                case ElectricalType.ElectricalPanel:
                    return electrical.AsElectricalPanel.ElectricalCircuit;
            }

            return null;
        }

        public IEnumerable<IPowerTag> GetValidPowerTags(IProductModel powerTagProductModel,
            ISwitchDisconnector switchDisconnector)
            => DevicesController.GetValidPowerTags(powerTagProductModel, switchDisconnector).OrderBy(n => n.Id);

        /// <summary>
        /// Selects by phase count: single-phase elements need devices listing the "1P1d" poles and
        /// all others the "3P3d" poles. The result keeps Id order.
        /// </summary>
        public IEnumerable<IRemoteControlDevice> GetValidRemoteControlDevices(IPowerElectrical powerElectrical,
            IProductModel remoteControlProductModel) {
            var devices = remoteControlProductModel.Devices.OrderBy(n => n.Id).OfType<IRemoteControlDevice>();
            var poles1P1D = GetPoles("1P1d");
            var poles3P3D = GetPoles("3P3d");

            return powerElectrical.PhasesNumber == PhasesNumber.One
                ? devices.Where(n => n.PolesList.Contains(poles1P1D))
                : devices.Where(n => n.PolesList.Contains(poles3P3D));
        }

        /// <summary>
        /// Orders by Id, estimates the element's current, and then applies the pole and current
        /// filter of the overload below.
        /// </summary>
        public IEnumerable<IResidualCurrentCircuitBreaker> GetValidResidualCurrentCircuitBreakers(
            IPowerElectrical powerElectrical, IProductModel productModel) {
            var residualCurrentCircuitBreakers = productModel.Devices.OrderBy(n => n.Id)
                .OfType<IResidualCurrentCircuitBreaker>();
            var estimateCurrent = DevicesManagerHelper.GetEstimateCurrentWithDeviation(powerElectrical);

            return GetValidResidualCurrentCircuitBreakers(powerElectrical, residualCurrentCircuitBreakers,
                estimateCurrent);
        }

        public IEnumerable<IResidualCurrentCircuitBreaker> GetValidResidualCurrentCircuitBreakers(
            IPowerElectrical powerElectrical, IEnumerable<IResidualCurrentCircuitBreaker> residualCurrentCircuitBreakers,
            double estimateCurrent)
            => residualCurrentCircuitBreakers.Where(n => DevicesManagerHelper.IsPolesCompatible(powerElectrical, n) &&
                                                         DevicesManagerHelper.IsCurrentCompatible(n, estimateCurrent));

        /// <summary>
        /// Uses the contactor-specific pole check instead of IsPolesCompatible. The result is
        /// materialized and stays in the model's device order.
        /// </summary>
        public IEnumerable<IContactor> GetValidContactors(IPowerElectrical powerElectrical,
            IProductModel additionalProductModel, double estimateCurrent)
            => additionalProductModel.Devices.OfType<IContactor>()
                .Where(n => DevicesManagerHelper.IsCurrentCompatible(n, estimateCurrent) &&
                            DevicesManagerHelper.IsContactorPolesCompatible(powerElectrical, n)).ToList();

        /// <summary>
        /// Null or empty text is ignored. The rest runs inside an UpdateInstanceLock scope, which
        /// is disposed even if parsing throws. JSON text goes to the converter together with this
        /// manager and the element's Devices; any other text goes to the older string format
        /// reader.
        /// </summary>
        public void SetDevicesFromString(IElectrical electrical, string idsDevicesAsString) {
            if (String.IsNullOrEmpty(idsDevicesAsString))
                return;

            using (new UpdateInstanceLock(false)) {
                if (IsJson(idsDevicesAsString))
                    SytaDorController.DeviceToJsonConverter.GetDevicesFromJson(this, electrical.Devices, idsDevicesAsString);
                else
                    OldDevicesFromString.SetDevicesFromString(electrical, idsDevicesAsString);
            }
        }

        /// <summary>
        /// Only the first and last characters are tested, so text with surrounding whitespace, such
        /// as " {...}", is sent to the older format reader. A null string throws;
        /// SetDevicesFromString guards against that.
        /// </summary>
        public bool IsJson(string text) => text.StartsWith("{") && text.EndsWith("}");

        /// <summary>
        /// Removes unsuitable entries from the list it is given and returns that same list, so
        /// callers pass fresh lists. Existing class names and the sum of their placement weights
        /// are collected once before the loop.
        /// </summary>
        private static List<IProductModel> GetValidDeviceModels(List<IProductModel> compatibleModels,
            IList<IDeviceInstance> existDeviceInstances, IDeviceInstance selectedDeviceInstance) {
            var className = existDeviceInstances.Select(n => n.Device.ProductModel.ProductClassName).ToList();
            var existDevicesWeight = existDeviceInstances.Sum(n => n.Device.ProductModel.PlacementWeight);
            var i = 0;
            // The index advances only when an entry is kept, because RemoveAt shifts later entries
            // down into the current slot.
            while (i < compatibleModels.Count) {
                var compatibleModel = compatibleModels[i];
                var compatibleModelProductClassName = compatibleModel.ProductClassName;
                var modelWeight = compatibleModel.PlacementWeight;

                // An entry with the same class as the selected instance is always kept, since it
                // can replace that instance. Otherwise it is removed when its weight exceeds 100
                // minus the used weight (for example, existing 40 + 35 leaves 25, so a model of
                // weight 30 goes and one of 25 stays), when its class already appears exactly
                // twice, or when its type implements IOneDeviceAllowed and the class is already
                // present. && binds tighter than ||, so those last two tests form one condition.
                if (selectedDeviceInstance?.Device.ProductModel?.ProductClassName !=
                    compatibleModelProductClassName
                    && (modelWeight > 100 - existDevicesWeight
                        || className.Count(n => n == compatibleModelProductClassName) == 2
                        || compatibleModel.GetDeviceType().GetInterface(nameof(IOneDeviceAllowed)) ==
                        typeof(IOneDeviceAllowed)
                        && existDeviceInstances.Count(n =>
                            n.Device.ProductModel.ProductClassName == compatibleModelProductClassName) > 0))
                    compatibleModels.RemoveAt(i);
                else
                    i++;
            }

            return compatibleModels;
        }

        /// <summary>
        /// Both arguments are checked and NullReferenceException is thrown with the argument name.
        /// The new instance is placed by weight in the container's AdditionalDevices list and gets
        /// the container as Owner.
        /// </summary>
        public IDeviceInstance AddAdditionalDeviceInstance(IDeviceContainer deviceContainer, IDevice newDevice) {
            if (deviceContainer == null) throw new NullReferenceException(nameof(deviceContainer));
            if (newDevice == null) throw new NullReferenceException(nameof(newDevice));

            var deviceInstance = AddDeviceInstance(deviceContainer.AdditionalDevices, newDevice);
            // Casting to IElement throws InvalidCastException for a container that is not also an
            // element.
            deviceInstance.Owner = (IElement)deviceContainer;

            return deviceInstance;
        }

        /// <summary>
        /// Unlike the container overload, this one does not set Owner. The index is computed
        /// against the owner's additional list, and the owner's own Add/Insert methods apply the
        /// change.
        /// </summary>
        public IDeviceInstance AddAdditionalDeviceInstance(IDeviceInstance ownerDeviceInstance, IDevice newDevice) {
            if (ownerDeviceInstance == null) throw new NullReferenceException(nameof(ownerDeviceInstance));
            if (newDevice == null) throw new NullReferenceException(nameof(newDevice));

            var newDeviceInstance = newDevice.CreateDeviceInstance(_newId++);
            var index = GetNewPlacementIndex<IDeviceInstance>(ownerDeviceInstance.AdditionalDevices, newDeviceInstance);
            // -1 means no existing entry has a weight at or below the new one, so the instance
            // goes at the end.
            if (index < 0)
                ownerDeviceInstance.AddAdditionalDevice(newDeviceInstance);
            else
                ownerDeviceInstance.InsertAdditionalDevice(index, newDeviceInstance);

            return newDeviceInstance;
        }

        /// <summary>
        /// Auxiliary counterpart of the method above, placed by weight through the owner's
        /// Add/Insert methods.
        /// </summary>
        public IDeviceInstance AddAuxiliaryDeviceInstance(IDeviceInstance ownerDeviceInstance, IDevice newDevice) {
            if (ownerDeviceInstance == null) throw new NullReferenceException(nameof(ownerDeviceInstance));
            if (newDevice == null) throw new NullReferenceException(nameof(newDevice));

            var newDeviceInstance = newDevice.CreateDeviceInstance(_newId++);
            var index = GetNewPlacementIndex<IDeviceInstance>(ownerDeviceInstance.AuxiliaryDevices, newDeviceInstance);
            if (index < 0)
                ownerDeviceInstance.AddAuxiliaryDevice(newDeviceInstance);
            else
                ownerDeviceInstance.InsertAuxiliaryDevice(index, newDeviceInstance);

            return newDeviceInstance;
        }

        /// <summary>
        /// Creates the instance with the next shared id and inserts it before the first entry whose
        /// weight is not greater than its own, keeping the weights in falling order.
        /// </summary>
        public IDeviceInstance AddDeviceInstance(ObservableCollection<IDeviceInstance> deviceInstances,
            IDevice newDevice) {
            if (deviceInstances == null) throw new NullReferenceException(nameof(deviceInstances));
            if (newDevice == null) throw new NullReferenceException(nameof(newDevice));

            var newDeviceInstance = newDevice.CreateDeviceInstance(_newId++);
            var index = GetNewPlacementIndex<IDeviceInstance>(deviceInstances, newDeviceInstance);
            if (index < 0)
                deviceInstances.Add(newDeviceInstance);
            else
                deviceInstances.Insert(index, newDeviceInstance);

            return newDeviceInstance;
        }

        /// <summary>
        /// Creates a DeviceSettingInstance directly. It is placed by weight only if it also
        /// implements IDeviceInstance; otherwise GetNewPlacementIndex returns -1 and it is
        /// appended.
        /// </summary>
        public IDeviceSettingInstance AddDeviceInstance(ObservableCollection<IDeviceSettingInstance> deviceInstances,
            IDevice newDevice) {
            if (deviceInstances == null) throw new NullReferenceException(nameof(deviceInstances));
            if (newDevice == null) throw new NullReferenceException(nameof(newDevice));

            var newDeviceInstance = new DeviceSettingInstance(newDevice, _newId++);
            var index = GetNewPlacementIndex<IDeviceSettingInstance>(deviceInstances, newDeviceInstance);
            if (index < 0)
                deviceInstances.Add(newDeviceInstance);
            else
                deviceInstances.Insert(index, newDeviceInstance);

            return newDeviceInstance;
        }

        /// <summary>
        /// Adds the new instance first, at its weight position, and then removes the selected one.
        /// A null or absent selection makes Remove do nothing, so the call acts as a plain add.
        /// </summary>
        public IDeviceInstance ReplaceSelectedAdditionalDevice(IDeviceContainer owner,
            IDeviceInstance selectedDeviceInstance, IDevice newDevice) {
            if (owner == null) throw new NullReferenceException(nameof(owner));
            if (newDevice == null) throw new NullReferenceException(nameof(newDevice));

            var newDeviceInstance = AddAdditionalDeviceInstance(owner, newDevice);
            owner.AdditionalDevices.Remove(selectedDeviceInstance);

            return newDeviceInstance;
        }

        /// <summary>
        /// Same add-then-remove order for an owner instance's additional devices; Owner is not set
        /// on the new instance.
        /// </summary>
        public IDeviceInstance ReplaceSelectedAdditionalDevice(IDeviceInstance owner,
            IDeviceInstance selectedDeviceInstance, IDevice newDevice) {
            if (owner == null) throw new NullReferenceException(nameof(owner));
            if (newDevice == null) throw new NullReferenceException(nameof(newDevice));

            var newDeviceInstance = AddAdditionalDeviceInstance(owner, newDevice);
            owner.AdditionalDevices.Remove(selectedDeviceInstance);

            return newDeviceInstance;
        }

        /// <summary>
        /// Same add-then-remove order, applied to the auxiliary list.
        /// </summary>
        public IDeviceInstance ReplaceSelectedAuxiliaryDevice(IDeviceInstance owner,
            IDeviceInstance selectedDeviceInstance, IDevice newDevice) {
            if (owner == null) throw new NullReferenceException(nameof(owner));
            if (newDevice == null) throw new NullReferenceException(nameof(newDevice));

            var newDeviceInstance = AddAuxiliaryDeviceInstance(owner, newDevice);
            owner.AuxiliaryDevices.Remove(selectedDeviceInstance);

            return newDeviceInstance;
        }

        /// <summary>
        /// An id is used even when the selection is not found; in that case the list is left
        /// unchanged and the selection is returned.
        /// </summary>
        public IDeviceInstance ReplaceSelectedDevice(ObservableCollection<IDeviceInstance> deviceInstances,
            IDeviceInstance selectedDeviceInstance, IDevice newDevice) {
            if (deviceInstances == null) throw new NullReferenceException(nameof(deviceInstances));
            if (newDevice == null) throw new NullReferenceException(nameof(newDevice));

            var newDeviceInstance = newDevice.CreateDeviceInstance(_newId++);
            var currentIndex = deviceInstances.IndexOf(selectedDeviceInstance);
            if (currentIndex < 0) return selectedDeviceInstance;

            // The new instance takes the old slot before the weight search, so the search can stop
            // at that slot.
            deviceInstances[currentIndex] = newDeviceInstance;

            // The new instance compares equal to itself, so the search stops at or before
            // currentIndex and Move only shifts it earlier. For example, weights [50, 30, 20] with
            // the 20 replaced by 40 give [50, 30, 40], the search returns 1, and Move(2, 1) gives
            // [50, 40, 30].
            var suitableIndex = GetNewPlacementIndex(deviceInstances, newDeviceInstance);
            if (suitableIndex < 0) return selectedDeviceInstance;

            deviceInstances.Move(currentIndex, suitableIndex);
            return newDeviceInstance;
        }

        /// <summary>
        /// The same replacement for a list of device or device setting instances; a setting list
        /// gets a setting instance, as in AddDeviceInstance.
        /// </summary>
        public T ReplaceSelectedDevice<T>(ObservableCollection<T> deviceInstances, T selectedInstance, IDevice newDevice) {
            if (deviceInstances == null) throw new NullReferenceException(nameof(deviceInstances));
            if (newDevice == null) throw new NullReferenceException(nameof(newDevice));

            // The branch is chosen by T: types assignable to IDeviceSettingInstance get a
            // DeviceSettingInstance, all others get CreateDeviceInstance. Only one branch runs, so
            // one id is used, and the cast throws if the created object is not a T.
            var newInstance = (T)(typeof(IDeviceSettingInstance).IsAssignableFrom(typeof(T))
                ? new DeviceSettingInstance(newDevice, _newId++)
                : newDevice.CreateDeviceInstance(_newId++));
            var currentIndex = deviceInstances.IndexOf(selectedInstance);
            if (currentIndex < 0) return selectedInstance;

            deviceInstances[currentIndex] = newInstance;

            var suitableIndex = GetNewPlacementIndex(deviceInstances, newInstance);
            if (suitableIndex < 0) return selectedInstance;

            deviceInstances.Move(currentIndex, suitableIndex);
            return newInstance;
        }

        /// <summary>
        /// Expects instances sorted by falling PlacementWeight and returns the first index whose
        /// weight is at or below the new weight, so the new entry goes before equal weights. For
        /// weights [80, 50, 50, 10], a new 50 gives 1 and a new 5 gives -1, which means append.
        /// </summary>
        private static int GetNewPlacementIndex<T>(IReadOnlyList<T> instances, T newInstance) {
            if (!(newInstance is IDeviceInstance newDeviceInstance)) return -1;
            var newPlacementWeight = newDeviceInstance.Device.ProductModel.PlacementWeight;

            var suitableIndex = -1;
            for (var i = 0; i < instances.Count; ++i) {
                var item = instances[i];
                // Reaching a non-IDeviceInstance entry before a slot is found gives -1, as does a
                // new instance that is not an IDeviceInstance.
                if (!(item is IDeviceInstance deviceInstance)) return -1;

                if (newPlacementWeight < deviceInstance.Device.ProductModel.PlacementWeight) continue;

                suitableIndex = i;
                break;
            }

            return suitableIndex;
        }

        /// <summary>
        /// Collects the auxiliary instances whose model is not in the device's compatible list. If
        /// there are none, the method returns false without asking.
        /// </summary>
        public bool ExistIncompatibleAuxiliaryDevices(IDevice device,
            ICollection<IDeviceInstance> auxiliaryDevices) {

            var compatibleProductModels = device.ProductModel.CompatibleProductModels;
            var incompatibleDevices = auxiliaryDevices.Where(n => !compatibleProductModels.Contains(n.Device.ProductModel))
                .ToList();

            if (!incompatibleDevices.Any()) return false;
            // The yes/no question lists each incompatible product type on its own line. Yes
            // removes them and returns false; No keeps them and returns true, meaning incompatible
            // devices remain.
            if (MessageBox.Show($"{DialogTexts.QuestionIncompatibleDevicesWillBeRemoved}\n" +
                                $"{string.Join("\n", incompatibleDevices.Select(n => n.Device.Product.Type))}",
                    string.Empty, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes) {
                foreach (var incompatibleDevice in incompatibleDevices)
                    auxiliaryDevices.Remove(incompatibleDevice);

                return false;
            }

            return true;
        }

        /// <summary>
        /// Acts only when the first selected device is a residual current circuit breaker. It finds
        /// such breakers already in the list and asks before removing them; true means the user
        /// declined and the duplicates remain.
        /// </summary>
        public bool ExistDuplicateResidualDevice<T>(IDevice firstSelectedDevice,
            ObservableCollection<T> additionalPowerDevices, bool onlyModelInMessage) {

            if (!(firstSelectedDevice is IResidualCurrentCircuitBreaker)) return false;

            var duplicateResidualDevices = additionalPowerDevices.OfType<IDeviceInstance>()
                .Where(n => n.Device is IResidualCurrentCircuitBreaker)
                .ToList();

            if (!duplicateResidualDevices.Any()) return false;

            // onlyModelInMessage chooses between model names and product types for the list of
            // items in the message.
            if (MessageBox.Show($"{DialogTexts.QuestionIncompatibleDevicesWillBeRemoved}\n" +
                                $"{string.Join("\n", duplicateResidualDevices.Select(n => onlyModelInMessage ? n.Device.ProductModel.Name : n.Device.Product.Type))}",
                    string.Empty, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes) {
                foreach (var duplicateResidualDevice in duplicateResidualDevices) {
                    // Casting through object back to T is valid because every item was taken from
                    // this same list.
                    var residualDevice = (T)(object)duplicateResidualDevice;
                    additionalPowerDevices.Remove(residualDevice);
                }

                return false;
            }

            return true;
        }

        /// <summary>
        /// Walks upstream from the given element and collects the breaker at each level, nearest
        /// first. A circuit leads to its panel and a panel to its feeding circuit. The walk ends
        /// when a panel has no feeding circuit or the type is neither circuit nor panel.
        /// </summary>
        public List<ISwitchDisconnector> GetAllSwitchDisconnectors(IPowerElectrical powerElectrical) {
            var switchDisconnectors = new List<ISwitchDisconnector>();

            while (powerElectrical != null) {
                var devices = powerElectrical.ReferenceElectrical.Devices;
                if (devices?.CircuitBreaker != null)
                    switchDisconnectors.Add(devices.CircuitBreaker);

                switch (powerElectrical.ElectricalType) {
                    case ElectricalType.ElectricalPanel:
                        powerElectrical = powerElectrical.ReferenceAsElectricalPanel.ElectricalCircuit?.PowerElectrical;
                        break;
                    case ElectricalType.ElectricalCircuit:
                        powerElectrical = powerElectrical.ReferenceAsElectricalCircuit.ElectricalPanel.PowerElectrical;
                        break;
                    default:
                        powerElectrical = null;
                        break;
                }
            }

            return switchDisconnectors;
        }

        /// <summary>
        /// Does nothing when the set is empty. Otherwise it logs one warning that lists each id in
        /// brackets on its own tab-indented line, then starts a new empty set so the next call
        /// reports only ids added later.
        /// </summary>
        public void ShowNonDatabaseProductModels() {
            if (!NonDatabaseProductModels.Any())
                return;

            Logger.Warn(
                $"These Product Models were not found in the database and among families:\n\t" +
                $"{string.Join("\n\t", NonDatabaseProductModels.Select(n => $"[{n}]"))}");

            NonDatabaseProductModels = new HashSet<int>();
        }
    }
}
