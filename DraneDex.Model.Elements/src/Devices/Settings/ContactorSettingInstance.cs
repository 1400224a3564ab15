/*
 * Wraps a contactor setting created at construction and exposes it as the generic DeviceSetting.
 */
using DraneDex.Model.Interfaces.Devices;
using DraneDex.Model.Interfaces.Electrical;

namespace DraneDex.Model.Elements.Devices.Settings
{
	public class ContactorSettingInstance : AbstractDeviceSettingInstance
	{
		public ContactorSettingInstance() : base(null, -1)
		{
			ContactorSetting = new ContactorSetting();
		}

		/// <summary>
		/// Read on every access, so replacing ContactorSetting also changes this value.
		/// </summary>
		public IDeviceSetting DeviceSetting => ContactorSetting;

		public ContactorSetting ContactorSetting { get; set; }
	}
}
