/*
 * Builds an EnergyMeter from a record; apart from the device size, which the base class finds or
 * creates, every property is copied straight from record values.
 */
using DraneDex.Model.Elements.Devices;
using DraneDex.Model.Elements.Devices.ConcreteDevices;

namespace DraneDex.DevicesDataBase.Context.Initializer.DeviceCreator
{
    public class EnergyMeterCreator : AbstractDeviceCreator
    {
        public EnergyMeterCreator(SytaDorDevicesContext devicesContext) : base(devicesContext)
        {
        }

        public override Device Create(Record record)
        {
            var device = new EnergyMeter
            {
                RatedCurrent = record.GetValueAsDouble("RatedCurrent"),
                AccuracyClass = record.GetValueAsString("AccuracyClass"),
                DirectInput = record.GetValueAsBool("DirectInput"),
                IsModbus = record.GetValueAsBool("IsModbus"),
                IsMultiTariff = record.GetValueAsBool("IsMultiTariff"),
                IsPulseOutput = record.GetValueAsBool("IsPulseOutput"),
                DbDeviceSize = GetDeviceSize(record),
            };
            return device;
        }
    }
}
