/*
 * Builds a TripUnit from a record, keeping its rating as a number and every setting column,
 * including the rated current list, as raw text in the AsString properties.
 */
using DraneDex.Model.Elements.Devices;
using DraneDex.Model.Elements.Devices.ConcreteDevices;

namespace DraneDex.DevicesDataBase.Context.Initializer.DeviceCreator
{
    public class TripUnitCreator : AbstractDeviceCreator
    {
        public TripUnitCreator(SytaDorDevicesContext devicesContext) : base(devicesContext)
        {
        }

        public override Device Create(Record record)
        {
            // No value here is parsed or validated; a missing column simply leaves its text
            // property null.
            var device = new TripUnit
            {
                Rating = record.GetValueAsDouble("Rating"),
                RatedCurrentsAsString = record.GetValueAsString("RatedCurrents"),
                IrAsString = record.GetValueAsString("Ir"),
                IoAsString = record.GetValueAsString("Io"),
                IsdAsString = record.GetValueAsString("Isd"),
                IiAsString = record.GetValueAsString("Ii"),
                TripClassAsString = record.GetValueAsString("TripClass"),
                TrAsString = record.GetValueAsString("Tr"),
                TsdAsString = record.GetValueAsString("Tsd")
            };
            return device;
        }
    }
}
