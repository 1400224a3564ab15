/*
 * Holds the editable values of a residual current circuit breaker. The constructor sets
 * LeakageCurrent to 0.03 and fetches the "AC" earth leakage protection class from
 * ElementsController.SytaDorController.InstanceDevicesManager, so that chain must be set up before
 * the class is constructed. Only ResidualCurrentCircuitBreakerModel, BreakingCapacity and Poles
 * raise change notifications. The remaining members are plain auto-properties or values derived
 * from other properties.
 */
using System.Collections.Generic;
using DraneDex.Model.Interfaces.Devices;
using DraneDex.Model.Interfaces.Electrical.Enums;
using DraneDex.Model.Interfaces.Enums.Devices;

namespace DraneDex.Model.Elements.Devices.Settings
{
    public class ResidualCurrentCircuitBreakerSetting : AbstractDeviceSetting, IResidualCurrentCircuitBreaker, IAdditionalDevice
    {
        #region Private Fields

        private double _breakingCapacity;
        private IPoles _poles;
        private IProductModel _residualCurrentCircuitBreakerModel;

        #endregion Private Fields

        #region Constructors

        public ResidualCurrentCircuitBreakerSetting()
        {
            LeakageCurrent = 0.03;
            // The lookup is made by its "AC" key at construction time. Callers can replace the
            // result afterwards through the setter.
            EarthLeakageProtectionClass = ElementsController.SytaDorController.InstanceDevicesManager.GetEarthLeakageProtectionClass("AC");
        }

        #endregion Constructors

        #region Public Properties

        public int Id { get; set; }

        public string Name { get; set; }

        public IProductModel ResidualCurrentCircuitBreakerModel
        {
            get => _residualCurrentCircuitBreakerModel;
            set
            {
                _residualCurrentCircuitBreakerModel = value;
                // The notification is raised after the field is stored, so listeners read the new
                // model.
                OnPropertyChanged(nameof(ResidualCurrentCircuitBreakerModel));
            }
        }

        public double BreakingCapacity
        {
            get => _breakingCapacity;
            set
            {
                _breakingCapacity = value;
                OnPropertyChanged(nameof(BreakingCapacity));
            }
        }

        public List<IMountingLocation> MountingLocations { get; }

        /// <summary>
        /// This has no storage of its own and always returns RatedCurrent, so ActualCurrent can
        /// only change by setting RatedCurrent.
        /// </summary>
        public double ActualCurrent => RatedCurrent;

        public IDeviceSize DeviceSize { get; }

        public PhasesNumber PhasesNumber { get; set; }

        #endregion Public Properties

        #region IResidualCurrentCircuitBreaker Members

        public SwitchDisconnectorType SwitchDisconnectorType { get; set; }

        public IPoles Poles
        {
            get => _poles;
            set
            {
                _poles = value;
                OnPropertyChanged(nameof(Poles));
            }
        }

        public List<IPoles> PolesList { get; }

        public string PolesAsString { get; set; }

        public double RatedCurrent { get; set; }

        public double RatedVoltage { get; set; }

        public bool IsOnePhaseCompatible { get; }

        public bool IsTwoPhasesCompatible { get; }

        public bool IsThreePhasesCompatible { get; }

        public IEarthLeakageProtectionClass EarthLeakageProtectionClass { get; set; }

        public double LeakageCurrent { get; set; }

        public bool Selectivity { get; set; }

        /// <summary>
        /// Both values are read from the inherited Device on each access, not from
        /// ResidualCurrentCircuitBreakerModel.
        /// </summary>
        public IProduct Product => Device.Product;
        public IProductModel ProductModel => Device.ProductModel;

        public string ModelAsString { get;}

        #endregion IResidualCurrentCircuitBreaker Members
    }
}
