/*
 * Holds an editable circuit breaker setting and keeps the display string DeviceSettingAsString in
 * step with it. Choosing a product model classifies its first device into a
 * SwitchDisconnectorType, and that type decides which fields the display string shows. Each
 * editable setter stores its value, raises a change notification and rebuilds the string. Defaults
 * come from the shared devices manager, which must be available before an instance is constructed.
 */
using DraneDex.Model.Elements.Devices.ConcreteDevices;
using DraneDex.Model.Interfaces.Controllers;
using DraneDex.Model.Interfaces.Devices;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Electrical.Enums;
using DraneDex.Model.Interfaces.Enums.Devices;
using DraneDex.Resources.Common;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace DraneDex.Model.Elements.Devices.Settings
{
	public class CircuitBreakerSetting : AbstractDeviceSetting, ICircuitBreakerSetting
	{
		/// <summary>
		/// Resolved on every access, and throws NullReferenceException when no controller is
		/// registered, so the null-conditional calls below never receive null from here.
		/// </summary>
		private static IDevicesManager DevicesManager => ElementsController.SytaDorController?.InstanceDevicesManager ?? throw new NullReferenceException("SytaDorController = null");

		private IProductModel _circuitBreakerModel;
		private ITripUnit _tripUnit;
		private double _breakingCapacity;
		private ICurve _curve;
		private IEarthLeakageProtectionClass _earthLeakageProtectionClass;
		private double _leakageCurrent;
		private IPoles _poles;
		private string _polesProtected;
		private string _deviceSettingAsString;

		public int Id { get; set; }

		public string Name { get; set; }

		/// <summary>
		/// Sets curve C, 0.03 A leakage, class AC, breaking capacity 25000 (25 kA in the display
		/// string), poles 3P3d with 3d protected, and 415 rated voltage, looking each object up
		/// through the devices manager.
		/// </summary>
		public CircuitBreakerSetting()
		{
			Curve = DevicesManager?.GetCurve("C");
			LeakageCurrent = 0.03;
			EarthLeakageProtectionClass = DevicesManager?.GetEarthLeakageProtectionClass("AC");
			BreakingCapacity = 25000;
			Poles = DevicesManager?.GetPoles("3P3d");
			PolesProtected = "3d";
			RatedVoltage = 415;
		}

		/// <summary>
		/// Writes the text through reflection to the property named by propertyName; an unknown
		/// name makes GetProperty return null, so nothing is written. The SwitchDisconnector case
		/// and any unlisted value leave the previous text unchanged.
		/// </summary>
		private void SetSettingCircuitBreakerAsString(string propertyName)
		{
			switch( SwitchDisconnectorType )
			{
				case SwitchDisconnectorType.CurveCircuitBreaker:
					GetType().GetProperty( propertyName )?.SetValue( this, $"{Curve}" );
					break;
				case SwitchDisconnectorType.TripUnitCircuitBreaker:
					// Breaking capacity is divided by 1000, so 25000 shows as 25 followed by the
					// kA unit, then poles, protected poles and trip unit in their string forms.
					GetType().GetProperty( propertyName )?.SetValue( this, $"{(BreakingCapacity / 1000)} {Units.kA}; {Poles}/{PolesProtected}; {TripUnit}" );
					break;
				case SwitchDisconnectorType.Residual:
					// Leakage current is printed as stored, in amperes, e.g. 0.03 A, using the
					// current culture's number format.
					GetType().GetProperty( propertyName )?.SetValue( this, $"{Curve}; {LeakageCurrent} A; {EarthLeakageProtectionClass}" );
					break;
				case SwitchDisconnectorType.SwitchDisconnector:
					break;
			}
		}

		/// <summary>
		/// Only the model's first device is checked. Cases are tested in order, so a device
		/// matching several listed types takes the first match. A null model or a model with no
		/// devices returns with the type unchanged, and any other device type throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		private void SetCircuitBreakerType(IProductModel circuitBreakerModel)
		{
			var device = circuitBreakerModel?.Devices.FirstOrDefault();
			switch( device )
			{
				case ResidualCurrentBreakerOvercurrentProtection _:
					SwitchDisconnectorType = SwitchDisconnectorType.Residual;
					break;
				case TripUnitCircuitBreaker _:
					SwitchDisconnectorType = SwitchDisconnectorType.TripUnitCircuitBreaker;
					break;
				case CurveCircuitBreaker _:
					SwitchDisconnectorType = SwitchDisconnectorType.CurveCircuitBreaker;
					break;
				case SwitchDisconnector _:
					SwitchDisconnectorType = SwitchDisconnectorType.SwitchDisconnector;
					break;
				case null:
					return;
				default:
					throw new ArgumentOutOfRangeException(nameof( device ), device, new ArgumentOutOfRangeException().Message);
			}
		}

		public IProductModel CircuitBreakerModel
		{
			get => _circuitBreakerModel;
			set
			{
				_circuitBreakerModel = value;
				OnPropertyChanged();
				// The type has to be set before the rebuild, because the rebuild switches on it.
				SetCircuitBreakerType( value );
				SetSettingCircuitBreakerAsString("DeviceSettingAsString");
			}
		}

		public IBreakingCapacityCode SeCompactBreakingCapacityCode { get; set; }

		public List<IMountingLocation> MountingLocations { get; }

		public double ActualCurrent => RatedCurrent;

		public double BreakingCapacity
		{
			get => _breakingCapacity;
			set
			{
				_breakingCapacity = value;
				OnPropertyChanged();
				SetSettingCircuitBreakerAsString("DeviceSettingAsString");
			}

		}


		public SwitchDisconnectorType SwitchDisconnectorType { get; set; }

		public ICurve Curve
		{
			get => _curve;
			set
			{
				_curve = value;
				OnPropertyChanged();
				SetSettingCircuitBreakerAsString( "DeviceSettingAsString" );
			}
		}

		public IProduct Product => Device.Product;

		public IProductModel ProductModel => CircuitBreakerModel;

		public string ModelAsString { get; }

		public string DeviceSettingAsString
		{
			get => _deviceSettingAsString;
			set
			{
				_deviceSettingAsString = value;
				OnPropertyChanged();
			}
		}

		public IDeviceSize DeviceSize { get; set; }

		public IEarthLeakageProtectionClass EarthLeakageProtectionClass
		{
			get => _earthLeakageProtectionClass;
			set
			{
				_earthLeakageProtectionClass = value;
				OnPropertyChanged();
				SetSettingCircuitBreakerAsString( "DeviceSettingAsString" );
			}
		}

		public double LeakageCurrent
		{
			get => _leakageCurrent;
			set
			{
				_leakageCurrent = value;
				OnPropertyChanged();
				SetSettingCircuitBreakerAsString( "DeviceSettingAsString" );
			}
		}

		public PhasesNumber PhasesNumber { get; set; }

		public IPoles Poles
		{
			get => _poles;
			set
			{
				_poles = value;
				OnPropertyChanged();
				SetSettingCircuitBreakerAsString( "DeviceSettingAsString" );
			}
		}

		public List<IPoles> PolesList { get; }

		public string PolesAsString { get; set; }

		public string PolesProtected
		{
			get => _polesProtected;
			set
			{
				_polesProtected = value;
				OnPropertyChanged();
				SetSettingCircuitBreakerAsString("DeviceSettingAsString");
			}
		}

		public string TripUnitType { get; set; }

		public double RatedCurrent { get; set; }

		public double RatedVoltage { get; set; }

		public bool IsOnePhaseCompatible { get; }

		public bool IsTwoPhasesCompatible { get; }

		public bool IsThreePhasesCompatible { get; }

		public bool Selectivity { get; set; }

		public ITripUnit TripUnit
		{
			get => _tripUnit;
			set
			{
				_tripUnit = value;
				OnPropertyChanged();
				SetSettingCircuitBreakerAsString("DeviceSettingAsString");
			}
		}

		public double TripUnitRating { get; set; }

		/// <summary>
		/// Copies curve, leakage, earth-leakage class, breaking capacity, poles, protected poles,
		/// trip unit and rated voltage. The model and SwitchDisconnectorType are not copied, so the
		/// rebuilt string follows this instance's own type. Each setter rebuilds the string, so it
		/// ends up showing all the copied values.
		/// </summary>
		public void ApplySetting(ICircuitBreakerSetting circuitBreakerSetting)
		{
			Curve = circuitBreakerSetting.Curve;
			LeakageCurrent = circuitBreakerSetting.LeakageCurrent;
			EarthLeakageProtectionClass = circuitBreakerSetting.EarthLeakageProtectionClass;

			BreakingCapacity = circuitBreakerSetting.BreakingCapacity;
			Poles = circuitBreakerSetting.Poles;
			PolesProtected = circuitBreakerSetting.PolesProtected;
            TripUnit = circuitBreakerSetting.TripUnit;
			RatedVoltage = circuitBreakerSetting.RatedVoltage;
        }
	}
}
