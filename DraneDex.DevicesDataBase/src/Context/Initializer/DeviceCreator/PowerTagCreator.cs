/*
 * Builds a PowerTag from a record, taking its rated current and resolving one poles row plus the
 * list of mounting location rows parsed from a comma-separated field.
 */
using DraneDex.Model.Elements.Devices;
using DraneDex.Model.Elements.Devices.ConcreteDevices;

namespace DraneDex.DevicesDataBase.Context.Initializer.DeviceCreator
{
    public class PowerTagCreator: AbstractDeviceCreator
    {
        public PowerTagCreator(SytaDorDevicesContext devicesContext) : base(devicesContext)
        {
        }

        public override Device Create(Record record)
        {
            var device = new PowerTag
            {
                RatedCurrent = record.GetValueAsDouble("RatedCurrent"),
                DbPoles = GetPoles(record),
                DbMountingLocations = GetMountingLocations(record)
            };
            return device;
        }

    }
}
