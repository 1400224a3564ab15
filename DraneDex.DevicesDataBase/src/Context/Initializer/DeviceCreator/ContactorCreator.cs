/*
 * Builds a Contactor from a record: rated current and the control-voltage bounds are copied as
 * numbers, while contacts, device size and poles come from the base helpers, which throw on
 * invalid names.
 */
using DraneDex.Model.Elements.Devices;
using DraneDex.Model.Elements.Devices.ConcreteDevices.AdditionalPowerDevices;

namespace DraneDex.DevicesDataBase.Context.Initializer.DeviceCreator
{
    public class ContactorCreator : AbstractDeviceCreator
    {
        public ContactorCreator(SytaDorDevicesContext devicesContext) : base(devicesContext)
        {
        }

        public override Device Create(Record record)
        {
            var device = new Contactor
            {
                RatedCurrent = record.GetValueAsDouble("RatedCurrent"),
                VoltageControlMax = record.GetValueAsInt("VoltageControlMax"),
                VoltageControlMin = record.GetValueAsInt("VoltageControlMin"),
                DbContacts = GetContacts(record),
                DbDeviceSize = GetDeviceSize(record),
                DbPoles = GetPoles(record),
            };
            return device;
        }
    }
}
