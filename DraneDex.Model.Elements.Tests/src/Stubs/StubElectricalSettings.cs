/*
 * Stands in for electrical settings in tests: five plain properties hold whatever a test assigns,
 * while the keyed lookup and store ignore them.
 */
using System.ComponentModel;
using DraneDex.Model.Interfaces.Controllers;
using DraneDex.Model.Interfaces.Enums.Settings;

namespace DraneDex.Model.Elements.Tests.Stubs
{
    public class StubElectricalSettings : IElectricalSettings
    {
        public double CableReservePercent { get; set; }
        public double CircuitBreakerDeviation { get; set; }
        public double RebalanceLoadDeviation { get; set; }
        public double DesignTemperature { get; set; }
        public double VoltageDrop { get; set; }

        /// <summary>
        /// Always returns 0, even when a default value is passed and whatever the properties hold.
        /// </summary>
        public double GetValue(BuiltInSetting builtInSetting, double? defaultValue) => 0;
        public void SetValue(BuiltInSetting builtInSetting, double value) { }

        public event PropertyChangedEventHandler? PropertyChanged;
    }
}
