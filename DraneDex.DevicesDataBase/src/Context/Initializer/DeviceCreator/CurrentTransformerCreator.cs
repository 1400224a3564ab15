/*
 * Builds a CurrentTransformer from record values alone, with no database lookups.
 */
using DraneDex.Model.Elements.Devices;
using DraneDex.Model.Elements.Devices.ConcreteDevices;

namespace DraneDex.DevicesDataBase.Context.Initializer.DeviceCreator
{
    public class CurrentTransformerCreator : AbstractDeviceCreator
    {
        public CurrentTransformerCreator(SytaDorDevicesContext devicesContext) : base(devicesContext)
        {
        }

        public override Device Create(Record record)
        {
            // Rated current and diameter are parsed as numbers, with 0 for a missing field;
            // profile and the three bus sizes stay raw text, null when missing.
            var device = new CurrentTransformer
            {
                RatedCurrent = record.GetValueAsDouble("RatedCurrent"),
                Profile = record.GetValueAsString("Profile"),
                Diameter = record.GetValueAsDouble("Diameter"),
                BusSize1 = record.GetValueAsString("BusSize1"),
                BusSize2 = record.GetValueAsString("BusSize2"),
                BusSize3 = record.GetValueAsString("BusSize3")
            };
            return device;
        }
    }
}
