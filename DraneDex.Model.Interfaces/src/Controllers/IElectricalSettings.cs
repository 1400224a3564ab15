/*
 * Contract for numeric electrical settings that raises PropertyChanged, offering named properties
 * as well as a generic lookup keyed by BuiltInSetting.
 */
using DraneDex.Model.Interfaces.Enums.Settings;
using System.ComponentModel;

namespace DraneDex.Model.Interfaces.Controllers
{
    public interface IElectricalSettings : INotifyPropertyChanged
    {
        /// <summary>
        /// defaultValue is nullable, so a caller may pass null when it has no fallback of its own.
        /// </summary>
        double GetValue(BuiltInSetting builtInSetting, double? defaultValue);

        void SetValue(BuiltInSetting builtInSetting, double value);

        double CableReservePercent { get; set; }

        double CircuitBreakerDeviation { get; set; }

        double RebalanceLoadDeviation { get; set; }

        double DesignTemperature { get; set; }

        double VoltageDrop { get; set; }
    }
}
