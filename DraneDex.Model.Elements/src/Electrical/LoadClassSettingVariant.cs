/*
 * One breaker variant of a load classification: a current limit, an enabled flag, extra device
 * settings and a lazily created circuit breaker setting instance. SetCircuitBreakerModel puts a
 * product model into that instance and picks one of its devices by switched neutral. Clone
 * rebuilds the breaker part through the same method.
 */
using System.Collections.ObjectModel;
using System.Linq;
using DraneDex.Helpers.Common;
using DraneDex.Model.Elements.Devices;
using DraneDex.Model.Elements.Devices.Settings;
using DraneDex.Model.Interfaces.Devices;
using DraneDex.Model.Interfaces.Electrical;

namespace DraneDex.Model.Elements.Electrical
{
    /// <summary>
    /// One breaker variant of a load classification, used for circuits up to VariantCurrent.
    /// </summary>
    public class LoadClassSettingVariant : NotifyPropertyChanged, ILoadClassSettingVariant
    {
        /// <summary>
        /// Positive infinity by default, so a variant whose limit was never set has no upper
        /// current bound.
        /// </summary>
        private double _variantCurrent = double.PositiveInfinity;
        private bool _isEnabled = true;
        private ICircuitBreakerSettingInstance _circuitBreakerSettingInstance;

        public LoadClassSettingVariant(int index)
        {
            Index = index;
            AdditionalDeviceSettings = new ObservableCollection<IDeviceSettingInstance>();
        }

        public int Index { get; }

        public double VariantCurrent
        {
            get => _variantCurrent;
            set
            {
                if (value.Equals(_variantCurrent)) return;
                _variantCurrent = value;
                OnPropertyChanged(nameof(VariantCurrent));
            }
        }

        public ObservableCollection<IDeviceSettingInstance> AdditionalDeviceSettings { get; }

        /// <summary>
        /// Follows the ShouldSerialize naming convention that serializers recognise, so an empty
        /// collection is left out of the output.
        /// </summary>
        public bool ShouldSerializeAdditionalDeviceSettings() => AdditionalDeviceSettings.Any();

        /// <summary>
        /// Reads the backing field, not the property, so asking for the model never creates a
        /// setting instance; the model is null until one exists.
        /// </summary>
        public IProductModel CircuitBreakerModel => _circuitBreakerSettingInstance?.CircuitBreakerSetting.CircuitBreakerModel;

        public bool ShouldSerializeCircuitBreakerModel() => CircuitBreakerModel != null;

        /// <summary>
        /// Created on first use, since a new breaker setting asks the devices manager for its
        /// defaults.
        /// </summary>
        public ICircuitBreakerSettingInstance CircuitBreakerSettingInstance
        {
            get => _circuitBreakerSettingInstance ??= new CircuitBreakerSettingInstance();
            // Raises notification on every write, even of the same instance. Writing null makes
            // the next read create a fresh instance.
            set
            {
                _circuitBreakerSettingInstance = value;
                OnPropertyChanged(nameof(CircuitBreakerSettingInstance));
            }
        }

        public bool IsEnabled
        {
            get => _isEnabled;
            set
            {
                if (value == _isEnabled) return;
                _isEnabled = value;
                OnPropertyChanged(nameof(IsEnabled));
            }
        }

        /// <summary>
        /// The device of the model is the one whose switched neutral matches breakNeutral, else its
        /// first device.
        /// </summary>
        public void SetCircuitBreakerModel(IProductModel productModel, bool breakNeutral)
        {
            var settingInstance = CircuitBreakerSettingInstance;
            settingInstance.CircuitBreakerSetting.CircuitBreakerModel = productModel;
            // Example: with breakNeutral true, the first AbstractElectricalDevice whose switched
            // neutral is true is chosen. If none matches, the model's first device is used, and a
            // null model leaves Device null.
            settingInstance.Device = productModel?.Devices.FirstOrDefault(n => n is AbstractElectricalDevice device && DeviceHelper.GetSwitchNeutral(device.PhasesNumber, device) == breakNeutral)
                                     ?? productModel?.Devices.FirstOrDefault();
            OnPropertyChanged(nameof(CircuitBreakerModel));
        }

        /// <summary>
        /// Reads the property, so this creates the setting instance if absent. It returns 0 when
        /// the instance is not an AbstractDeviceSettingInstance.
        /// </summary>
        public double GetAdditionalDeviceModelId(int index) => (CircuitBreakerSettingInstance as AbstractDeviceSettingInstance)?.GetAdditionalDeviceModelId(index) ?? 0;

        public object Clone()
        {
            var clone = new LoadClassSettingVariant(Index) { VariantCurrent = VariantCurrent, IsEnabled = IsEnabled };
            // The clone gets its own collection but holds the same setting objects as the
            // original.
            foreach (var deviceSetting in AdditionalDeviceSettings)
                clone.AdditionalDeviceSettings.Add(deviceSetting);
            if (_circuitBreakerSettingInstance != null)
            {
                // Passing false only serves to create the instance and set the model. The device
                // it picks is replaced by the original's device on the next line, and the
                // original's breaker setting is then applied.
                clone.SetCircuitBreakerModel(CircuitBreakerModel, false);
                clone.CircuitBreakerSettingInstance.Device = _circuitBreakerSettingInstance.Device;
                clone.CircuitBreakerSettingInstance.CircuitBreakerSetting.ApplySetting(_circuitBreakerSettingInstance.CircuitBreakerSetting);
            }
            return clone;
        }
    }
}
