/*
 * Source of the device catalogue: product models, concrete devices of each kind, and lookups of
 * classification values such as curves, poles, contacts and materials. It is IDisposable, so the
 * holder must release it through Dispose. The GetValid methods narrow the results, either by a
 * current value or by a given product model together with a switch disconnector. A single product
 * is addressed by a product model id and a product index together.
 */
namespace DraneDex.Model.Interfaces.Controllers
{
    using System;
    using System.Collections.Generic;
    using DraneDex.Model.Interfaces.Common;
    using DraneDex.Model.Interfaces.Devices;

    public interface IDevicesController : IDisposable
    {
        IEnumerable<IProductModel> GetAllProductModels();

        IEnumerable<IProductModel> GetAllAdditionPowerProductModels();

        IEnumerable<IProductModel> GetAllCircuitBreakerProductModels();

        IEnumerable<IProductModel> GetAllCurrnetTransformerProductModels();

        IEnumerable<IProductModel> GetAllEnergyMeterProductModels();

        IEnumerable<IProductModel> GetAllPowerCableProductModels();

        IEnumerable<IProductModel> GetAllSwitchDisconnectorProductModels();

        /// <summary>
        /// The only model query with a numeric filter, which is a current value.
        /// </summary>
        IEnumerable<IProductModel> GetValidCircuitBreakersProductModels(double current);

        /// <summary>
        /// Power tag models are filtered by a switch disconnector, not by current.
        /// </summary>
        IEnumerable<IProductModel> GetValidPowerTagProductModels(ISwitchDisconnector switchDisconnector);

        /// <summary>
        /// Returns devices of every kind; the methods below each return one device interface.
        /// </summary>
        IEnumerable<IDevice> GetAllDevices();

        IEnumerable<IAuxiliaryContact> GetAllAuxiliaryContacts();

        IEnumerable<IContactor> GetAllContactors();

        IEnumerable<ICurrentTransformer> GetAllCurrnetTransformers();

        /// <summary>
        /// Narrows the devices of one product model to those valid for the switch disconnector; the
        /// energy meter and power tag methods below use the same two-argument pattern.
        /// </summary>
        IEnumerable<ICurrentTransformer> GetValidCurrentTransformers(IProductModel currentTransformerProductModel, ISwitchDisconnector switchDisconnector);

        IEnumerable<ICurveCircuitBreaker> GetAllCurveCircuitBreakers();

        IEnumerable<IEnergyMeter> GetAllEnergyMeters();

        IEnumerable<IEnergyMeter> GetValidEnergyMeters(IProductModel energyMeterProductModel, ISwitchDisconnector switchDisconnector);

        IEnumerable<IPowerCable> GetAllPowerCables();

        IEnumerable<IPowerTag> GetAllPowerTags();

        IEnumerable<IPowerTag> GetValidPowerTags(IProductModel powerTagProductModel, ISwitchDisconnector switchDisconnector);

        IEnumerable<IRemoteControlDevice> GetAllRemoteControlDevices();

        IEnumerable<IResidualCurrentCircuitBreaker> GetAllResidualCurrentCircuitBreaker();

        IEnumerable<ISwitchDisconnector> GetAllSwitchDisconnectors();

        /// <summary>
        /// Product model ids are int throughout, which matches the int keys of the power cable
        /// dictionary below.
        /// </summary>
        IProductModel GetProductModel(int productModelId);

        /// <summary>
        /// A product needs both keys, the model id and the product index; neither one alone
        /// identifies it.
        /// </summary>
        IProduct GetProduct(int productModelId, int productIndex);

        IAuxiliaryDeviceType GetAuxiliaryDeviceType(string name);

        IBreakingCapacityCode GetBreakingCapacityCode(string name);

        IContacts GetContacts(string name);

        ICurve GetCurve(string name);

        IEarthLeakageProtectionClass GetEarthLeakageProtectionClass(string name);

        /// <summary>
        /// Unlike the other name lookups, this one is keyed by the material short name, the
        /// ShortName defined on IMaterial.
        /// </summary>
        IMaterial GetMaterial(string materialShortName);

        IMountingLocation GetMountingLocation(string name);

        IPoles GetPoles(string name);

        /// <summary>
        /// Keyed by int, while the curve, poles and earth-leakage dictionaries are keyed by string.
        /// </summary>
        Dictionary<int, IProductModel> GetPowerCableProductModelDictionaty();

        /// <summary>
        /// Overload without arguments; the overload below is limited to the given curve names.
        /// </summary>
        Dictionary<string, ICurve> GetCurveDictionary();

        /// <summary>
        /// Gets the curve dictionary.
        /// If the type of the dictionary values is <see cref="Curve"/>, included type.
        /// </summary>
        /// <param name="curveNames">The curve names.</param>
        /// <returns></returns>
        Dictionary<string, ICurve> GetCurveDictionary(IEnumerable<string> curveNames);

        /// <summary>
        /// Full dictionary; the overload below takes an explicit set of pole names.
        /// </summary>
        Dictionary<string, IPoles> GetPolesDictionary();

        /// <summary>
        /// Gets the poles dictionary.
        /// If the type of the dictionary values is <see cref="PoleManner"/>, included type.
        /// </summary>
        /// <param name="polesNames">The poles names.</param>
        /// <returns></returns>
        Dictionary<string, IPoles> GetPolesDictionary(IEnumerable<string> polesNames);

        /// <summary>
        /// Full dictionary; the overload below takes explicit class names.
        /// </summary>
        Dictionary<string, IEarthLeakageProtectionClass> GetEarthLeakageProtectionClassDictionary();

        /// <summary>
        /// Gets the earth-leakage protection class dictionary.
        /// If the type of the dictionary values is <see cref="EarthLeakageProtectionClass"/>, included type.
        /// </summary>
        /// <param name="earthLeakageProtectionClassNames">The earth-leakage protection class names.</param>
        /// <returns></returns>
        Dictionary<string, IEarthLeakageProtectionClass> GetEarthLeakageProtectionClassDictionary(IEnumerable<string> earthLeakageProtectionClassNames);
    }
}
