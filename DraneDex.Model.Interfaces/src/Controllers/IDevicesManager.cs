/*
 * Device selection service over the catalogue. It exposes product model lists and classification
 * dictionaries as properties, answers which models and devices are valid for a given electrical
 * element, circuit, cable, current or switch disconnector, and adds or replaces device instances
 * in their owners or collections. IControllersFactory.CreateDevicesManager builds it from an
 * IDevicesController. Many of its queries share their names with that controller's queries but
 * return List or Dictionary instead of IEnumerable.
 */
using System.Collections.Generic;
using DraneDex.Model.Interfaces.Common;
using DraneDex.Model.Interfaces.Devices;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Enums.Devices;

namespace DraneDex.Model.Interfaces.Controllers
{
    public interface IDevicesManager
    {
        /// <summary>
        /// Same signature as the controller method of the same name, but the result is a List.
        /// </summary>
        List<IProductModel> GetValidCircuitBreakersProductModels(double current);

        List<IProductModel> AllCircuitBreakerProductModels { get; }

        List<IProductModel> AllCurrentTransformerProductModels { get; }

        List<IProductModel> AllEnergyMeterProductModels { get; }

        List<IProductModel> AllSwitchDisconnectorProductModels { get; }

        List<IProductModel> AllPowerCableProductModels { get; }

        /// <summary>
        /// A HashSet, so each product model id appears at most once, however often it is added.
        /// </summary>
        HashSet<int> NonDatabaseProductModels { get; }

        IAuxiliaryDeviceType GetAuxiliaryDeviceType(string name);

        ICurve GetCurve(string name);

        IEarthLeakageProtectionClass GetEarthLeakageProtectionClass(string name);

        IMountingLocation GetMountingLocation(string name);

        IPoles GetPoles(string name);

        IProductModel GetProductModel(int productModelId);

        /// <summary>
        /// Three GetDevice overloads: one takes an existing instance, one takes a model id and
        /// product index, and one adds a DeviceType. showWarning defaults to true, so a caller must
        /// pass false explicitly to change it.
        /// </summary>
        IDevice GetDevice(IDeviceInstance deviceInstance);

        IDevice GetDevice(int productModelId, int productIndex, bool showWarning = true);

        IDevice GetDevice(DeviceType deviceType, int productModelId, int productIndex, bool showWarning = true);

        /// <summary>
        /// Sets one main + additional devices from string.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="idsDevicesAsString">The ids devices as string.</param>
        void SetDevicesFromString(IElectrical element, string idsDevicesAsString);

        /// <summary>
        /// These four dictionaries are properties here, while the controller returns them from Get
        /// methods. The power cable dictionary is keyed by int and the other three by name.
        /// </summary>
        Dictionary<int, IProductModel> PowerCableProductModelDictionary { get; }

        Dictionary<string, ICurve> CurveDictionary { get; }

        Dictionary<string, IPoles> PolesDictionary { get; }

        Dictionary<string, IEarthLeakageProtectionClass> EarthLeakageProtectionDictionary { get; }

        /// <summary>
        /// Gets the valid additional device models.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="existDeviceInstances">The exist device instances.</param>
        /// <param name="selectedDevice">The selected device.</param>
        /// <param name="isPanel">if set to <c>true</c> parameter calling from electrical panel.</param>
        /// <returns></returns>
        List<IProductModel> GetValidAdditionalDeviceModels<T>(IDevice device, ICollection<T> existDeviceInstances, IDeviceInstance selectedDevice, bool isPanel);

        /// <summary>
        /// Two auxiliary overloads: one takes a device and its existing instances, the other takes
        /// an owner device instance. Both also take the currently selected instance.
        /// </summary>
        List<IProductModel> GetValidAuxiliaryDeviceModels(IDevice device, IList<IDeviceInstance> existDeviceInstances, IDeviceInstance selectedDevice);

        List<IProductModel> GetValidAuxiliaryDeviceModels(IDeviceInstance deviceInstance, IDeviceInstance selectedDeviceInstance);

        /// <summary>
        /// List-returning model query filtered by a switch disconnector, as the matching controller
        /// method is.
        /// </summary>
        List<IProductModel> GetValidPowerTagModels(ISwitchDisconnector switchDisconnector);

        /// <summary>
        /// SelectMode drives the query; the overload below adds the IPowerElectrical element as a
        /// further input.
        /// </summary>
        IEnumerable<IProductModel> GetProductModels(SelectMode selectMode);

        IEnumerable<IProductModel> GetProductModels(SelectMode selectMode, IPowerElectrical powerElectrical);

        /// <summary>
        /// Returns a non-generic IEnumerable, so callers must cast each element to the device type
        /// they expect.
        /// </summary>
        System.Collections.IEnumerable GetValidDevices(IPowerElectrical powerElectrical, IProductModel productModel);

        /// <summary>
        /// Three circuit breaker overloads: by model for a power element, by model for a circuit,
        /// or from an explicit list of candidates checked against an estimated current.
        /// </summary>
        IEnumerable<ISwitchDisconnector> GetValidCircuitBreakers(IPowerElectrical powerElectrical, IProductModel circuitBreakerProductModel);

        IEnumerable<ISwitchDisconnector> GetValidCircuitBreakers(IElectricalCircuit electricalCircuit, IProductModel circuitBreakerProductModel);

        IEnumerable<ISwitchDisconnector> GetValidCircuitBreakers(IElectricalCircuit electricalCircuit, IEnumerable<ISwitchDisconnector> circuitBreakers, double estimateCurrent);

        IEnumerable<ICurrentTransformer> GetValidCurrentTransformers(IProductModel currentTransformerProductModel, ISwitchDisconnector circuitBreaker);

        IEnumerable<IEnergyMeter> GetValidEnergyMeters(IProductModel energyMeterProductModel, ISwitchDisconnector switchDisconnector);

        /// <summary>
        /// neutralCore is a nullable bool, so null is a third accepted value besides true and
        /// false. The second overload takes explicit candidates with an estimated current and a
        /// cable count.
        /// </summary>
        IEnumerable<IPowerCable> GetValidPowerCables(IElectricalDeviceContainer electricalDeviceContainer, IProductModel powerCableProductModel, bool? neutralCore);

        IEnumerable<IPowerCable> GetValidPowerCables(IElectricalDeviceContainer electricalDeviceContainer, IEnumerable<IPowerCable> powerCables, double estimateCurrent, int cablesCount, bool? neutralCore);

        /// <summary>
        /// The chosen power cable is also an input here, so device validity can depend on the
        /// cable.
        /// </summary>
        IEnumerable<IDevice> GetValidPowerElectricalDevices(IPowerElectrical powerElectrical, IProductModel deviceProductModel, IPowerCable powerCable);

        IEnumerable<IPowerTag> GetValidPowerTags(IProductModel powerTagProductModel, ISwitchDisconnector switchDisconnector);

        IEnumerable<IRemoteControlDevice> GetValidRemoteControlDevices(IPowerElectrical powerElectrical, IProductModel remoteControlProductModel);

        IEnumerable<IResidualCurrentCircuitBreaker> GetValidResidualCurrentCircuitBreakers(IPowerElectrical powerElectrical, IProductModel productModel);

        /// <summary>
        /// This overload works on an explicit candidate list with an estimated current, in the same
        /// shape as the matching circuit breaker overload.
        /// </summary>
        IEnumerable<IResidualCurrentCircuitBreaker> GetValidResidualCurrentCircuitBreakers(IPowerElectrical powerElectrical, IEnumerable<IResidualCurrentCircuitBreaker> residualCurrentCircuitBreakers, double estimateCurrent);

        /// <summary>
        /// Contactors take the estimated current directly, next to the additional product model.
        /// </summary>
        IEnumerable<IContactor> GetValidContactors(IPowerElectrical powerElectrical, IProductModel additionalProductModel, double estimateCurrent);

        /// <summary>
        /// The Add methods differ by target: a device container, an owner instance for additional
        /// or auxiliary devices, or an ObservableCollection of plain or setting instances. The
        /// setting variant returns IDeviceSettingInstance.
        /// </summary>
        IDeviceInstance AddAdditionalDeviceInstance(IDeviceContainer deviceContainer, IDevice newDevice);

        IDeviceInstance AddAdditionalDeviceInstance(IDeviceInstance ownerDeviceInstance, IDevice newDevice);

        IDeviceInstance AddAuxiliaryDeviceInstance(IDeviceInstance ownerDeviceInstance, IDevice newDevice);

        IDeviceInstance AddDeviceInstance(System.Collections.ObjectModel.ObservableCollection<IDeviceInstance> deviceInstances, IDevice newDevice);

        IDeviceSettingInstance AddDeviceInstance(System.Collections.ObjectModel.ObservableCollection<IDeviceSettingInstance> deviceInstances, IDevice newDevice);

        /// <summary>
        /// Each Replace method takes the owner or collection, the currently selected instance and
        /// the new device. The generic form accepts any instance type held in an
        /// ObservableCollection.
        /// </summary>
        IDeviceInstance ReplaceSelectedAdditionalDevice(IDeviceContainer owner, IDeviceInstance selectedDeviceInstance, IDevice newDevice);

        IDeviceInstance ReplaceSelectedAdditionalDevice(IDeviceInstance owner, IDeviceInstance selectedDeviceInstance, IDevice newDevice);

        IDeviceInstance ReplaceSelectedAuxiliaryDevice(IDeviceInstance owner, IDeviceInstance selectedDeviceInstance, IDevice newDevice);

        IDeviceInstance ReplaceSelectedDevice(System.Collections.ObjectModel.ObservableCollection<IDeviceInstance> deviceInstances, IDeviceInstance selectedDeviceInstance, IDevice newDevice);

        T ReplaceSelectedDevice<T>(System.Collections.ObjectModel.ObservableCollection<T> deviceInstances, T selectedInstance, IDevice newDevice);

        /// <summary>
        /// Returns a bool for whether the auxiliary collection holds devices incompatible with the
        /// given device.
        /// </summary>
        bool ExistIncompatibleAuxiliaryDevices(IDevice device, System.Collections.Generic.ICollection<IDeviceInstance> auxiliaryDevices);

        /// <summary>
        /// Generic over the element type of the additional power collection, like
        /// GetValidAdditionalDeviceModels.
        /// </summary>
        bool ExistDuplicateResidualDevice<T>(IDevice firstSelectedDevice, System.Collections.ObjectModel.ObservableCollection<T> additionalPowerDevices, bool onlyModelInMessage);

        void ShowNonDatabaseProductModels();
    }
}
