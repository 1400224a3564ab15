/*
 * Extends the switch-disconnector model into a residual current circuit breaker, adding leakage
 * current, an earth-leakage protection class and a selectivity flag, and formats them into the
 * model description.
 */
using DraneDex.Model.Interfaces.Devices;
using DraneDex.Resources.Common;
using Newtonsoft.Json;

namespace DraneDex.Model.Elements.Devices.ConcreteDevices.AdditionalPowerDevices
{
	public class ResidualCurrentCircuitBreaker : SwitchDisconnector, IResidualCurrentCircuitBreaker, IAdditionalDevice
	{
		private double _currentLeakage;
		private EarthLeakageProtectionClass _earthLeakageProtectionClass;

		/// <summary>
		/// Leakage current is stored in amperes and multiplied by 1000 for the mA unit, so 0.03
		/// prints as 30.
		/// </summary>
		public override string ModelAsString => $"{Product.Type} {Poles.Value} {RatedCurrent} {(LeakageCurrent * 1000)} {Units.mA} {EarthLeakageProtectionClass}";

		public double LeakageCurrent
		{
			get => _currentLeakage;
			set
			{
				if( value.Equals(_currentLeakage) ) return;
				_currentLeakage = value;
			}
		}

		public IEarthLeakageProtectionClass EarthLeakageProtectionClass
		{
			get => DbEarthLeakageProtectionClass;
			// The cast means only the concrete EarthLeakageProtectionClass type, or null, can be
			// assigned; any other implementation throws InvalidCastException.
			set => DbEarthLeakageProtectionClass = (EarthLeakageProtectionClass)value;
		}

		public virtual EarthLeakageProtectionClass DbEarthLeakageProtectionClass
		{
			get => _earthLeakageProtectionClass;
			set
			{
				if( Equals(value, _earthLeakageProtectionClass) ) return;
				_earthLeakageProtectionClass = value;
			}
		}

		public bool Selectivity { get; set; }
	}
}
