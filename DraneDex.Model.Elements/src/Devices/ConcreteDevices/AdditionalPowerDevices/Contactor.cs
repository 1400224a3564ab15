/*
 * Describes a contactor by its control-voltage range and its contacts, and builds a one-line model
 * description from the product model name, rated current, contacts value and that range.
 */
using DraneDex.Model.Interfaces.Devices;
using DraneDex.Model.Interfaces.Enums.Devices;
using DraneDex.Resources.Common;
using Newtonsoft.Json;

namespace DraneDex.Model.Elements.Devices.ConcreteDevices.AdditionalPowerDevices
{
	public class Contactor : AbstractElectricalDevice, IContactor
	{
		public int VoltageControlMax { get; set; }

		public int VoltageControlMin { get; set; }

		/// <summary>
		/// Minimum first, then maximum, so 24 and 230 give "24…230".
		/// </summary>
		public string VoltageControl => $@"{VoltageControlMin}…{VoltageControlMax}";

		public IContacts Contacts
		{
			get => DbContacts;
			set => DbContacts = (Contacts)value;
		}

		public virtual Contacts DbContacts { get; set; }

		public override string ModelAsString => $"{Product.ProductModel.Name} {RatedCurrent} {Units.A} {DbContacts.Value} {VoltageControl} {Units.V}";
	}
}
