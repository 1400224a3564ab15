/*
 * Pairs a device with a circuit breaker setting created at construction, and exposes that same
 * object as the generic DeviceSetting.
 */
using DraneDex.Controllers.Locker;
using DraneDex.Model.Interfaces.Devices;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.ServicePrograms.Logger;

namespace DraneDex.Model.Elements.Devices.Settings
{
	public class CircuitBreakerSettingInstance : AbstractDeviceSettingInstance, ICircuitBreakerSettingInstance
	{
		private IDevice _device;

		public CircuitBreakerSettingInstance() : base(null, -1)
		{
			// Building the setting reads its defaults from the devices manager, so this
			// constructor throws when no controller is registered.
			CircuitBreakerSetting = new CircuitBreakerSetting();
		}

		public IDeviceSetting DeviceSetting => CircuitBreakerSetting;

		public IDevice Device
		{
			get => _device;
			set
			{
				_device = value;
				OnPropertyChanged();
			}
		}

		public ICircuitBreakerSetting CircuitBreakerSetting { get; }
	}
}
