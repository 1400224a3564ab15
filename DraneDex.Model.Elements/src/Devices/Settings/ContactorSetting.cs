/*
 * Holds editable contactor setting values. Model, breaking capacity and poles raise change
 * notifications on assignment, while the other settable properties are plain auto-properties.
 */
using DraneDex.Model.Interfaces.Devices;
using DraneDex.Model.Interfaces.Electrical.Enums;

namespace DraneDex.Model.Elements.Devices.Settings
{
	public class ContactorSetting : AbstractDeviceSetting, IAdditionalDevice
	{
		private double _breakingCapacity;
		private Poles _poles;
		private ProductModel _contactorModel;

		public ProductModel ContactorModel
		{
			get => _contactorModel;
			set
			{
				_contactorModel = value;
				OnPropertyChanged();
			}
		}


		public double BreakingCapacity
		{
			get => _breakingCapacity;
			set
			{
				_breakingCapacity = value;
				OnPropertyChanged();
			}
		}


		/// <summary>
		/// Mirrors RatedCurrent and has no storage of its own.
		/// </summary>
		public double ActualCurrent => RatedCurrent;

		public Contacts Contacts { get; set; }

		/// <summary>
		/// Reads through ContactorModel, so it follows that property but raises no notification of
		/// its own.
		/// </summary>
		public ProductModel ProductModel => ContactorModel;
		public DeviceSize DeviceSize { get; }
		public PhasesNumber PhasesNumber { get; set; }


		public Poles Poles
		{
			get => _poles;
			set
			{
				_poles = value;
				OnPropertyChanged();
			}
		}

		public string PolesAsString { get; set; }
		public double RatedCurrent { get; set; }
		public double RatedVoltage { get; set; }
		public string VoltageControl { get; set; }

	}
}
