/*
 * Keeps the calculation settings as doubles in a dictionary filled once from the setting storage's
 * "ElectricalSettings" table. Reads use the stored value first, then the caller's default, then
 * the built-in default, then 0. Writes update the dictionary and save the value as an
 * invariant-culture string. The properties go through Set, which raises PropertyChanged only when
 * the value they would read changes. DesignTemperature is also handed to the calculator.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DraneDex.Helpers.Common;
using DraneDex.Model.Interfaces.Controllers;
using DraneDex.Model.Interfaces.Enums.Settings;
using DraneDex.Model.Interfaces.Settings;

namespace DraneDex.Controllers
{
    /// <summary>
    /// Calculation settings kept in the document's setting storage, one item per BuiltInSetting
    /// (its number as the id). Fractions: 0.1 is 10 %; the design temperature in °C.
    /// </summary>
    public class ElectricalSettings : NotifyPropertyChanged, IElectricalSettings
    {
        private const string SettingTableElectricalSettings = "ElectricalSettings";

        private static readonly Dictionary<BuiltInSetting, double> DefaultValues = new Dictionary<BuiltInSetting, double>
        {
            { BuiltInSetting.CableReserve, 0.1 },
            { BuiltInSetting.CircuitBreakerDeviation, 0.0 },
            { BuiltInSetting.DesignTemperature, 20 },
            { BuiltInSetting.RebalanceLoadDeviation, 0.15 },
            { BuiltInSetting.VoltageDrop, 0.05 },
        };

        private readonly ISettingStorage _settingStorage;
        private readonly Dictionary<BuiltInSetting, double> _values = new Dictionary<BuiltInSetting, double>();

        public ElectricalSettings(ISettingStorage settingStorage)
        {
            _settingStorage = settingStorage;
            // With no storage the list is empty, so every read falls back to the defaults and
            // every write stays in memory only.
            var items = _settingStorage?.LoadSettings(SettingTableElectricalSettings) ?? new List<ISettingItem>();
            // Items whose text does not parse are skipped. Invariant culture makes "0.1" read the
            // same on any OS locale. A repeated id keeps its last value.
            foreach (var item in items)
                if (double.TryParse(item.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out var value))
                    _values[(BuiltInSetting)item.Id] = value;
        }

        public double GetValue(BuiltInSetting builtInSetting, double? defaultValue)
        {
            if (_values.TryGetValue(builtInSetting, out var value))
                return value;
            // Example: VoltageDrop was never stored and the caller passes null, so the result is
            // 0.05. A setting missing from DefaultValues gives 0.
            return defaultValue ?? (DefaultValues.TryGetValue(builtInSetting, out var defaultSetting) ? defaultSetting : 0);
        }

        public void SetValue(BuiltInSetting builtInSetting, double value)
        {
            // Only a stored value that is exactly equal skips the save. A value that is not stored
            // yet is saved even when it matches the default.
            if (_values.TryGetValue(builtInSetting, out var oldValue) && oldValue.Equals(value))
                return;
            _values[builtInSetting] = value;
            _settingStorage?.SaveSetting(SettingTableElectricalSettings, (int)builtInSetting, value.ToString(CultureInfo.InvariantCulture));
        }

        public double CableReservePercent
        {
            get => GetValue(BuiltInSetting.CableReserve, null);
            set => Set(BuiltInSetting.CableReserve, value, nameof(CableReservePercent));
        }

        public double CircuitBreakerDeviation
        {
            get => GetValue(BuiltInSetting.CircuitBreakerDeviation, null);
            set => Set(BuiltInSetting.CircuitBreakerDeviation, value, nameof(CircuitBreakerDeviation));
        }

        public double RebalanceLoadDeviation
        {
            get => GetValue(BuiltInSetting.RebalanceLoadDeviation, null);
            set => Set(BuiltInSetting.RebalanceLoadDeviation, value, nameof(RebalanceLoadDeviation));
        }

        /// <summary>
        /// Also handed to the calculator, whose cable resistances depend on it.
        /// </summary>
        public double DesignTemperature
        {
            get => GetValue(BuiltInSetting.DesignTemperature, null);
            set
            {
                Set(BuiltInSetting.DesignTemperature, value, nameof(DesignTemperature));
                // The temperature reaches the calculator only once the controller exists and has a
                // calculator; otherwise it is only stored.
                if (SytaDorController.IsCreated)
                    SytaDorController.Instance.InstanceElectricalCalculator?.SetDesignTemperature(value);
            }
        }

        public double VoltageDrop
        {
            get => GetValue(BuiltInSetting.VoltageDrop, null);
            set => Set(BuiltInSetting.VoltageDrop, value, nameof(VoltageDrop));
        }

        private void Set(BuiltInSetting builtInSetting, double value, string propertyName)
        {
            // This compares against the value a read would return, defaults included. Setting
            // CableReservePercent to 0.1 when nothing is stored therefore neither saves nor
            // notifies.
            if (GetValue(builtInSetting, null).Equals(value))
                return;
            SetValue(builtInSetting, value);
            OnPropertyChanged(propertyName);
        }
    }
}
