/*
 * Builds a ResidualCurrentCircuitBreaker from a record: breaking, rated and leakage currents are
 * copied as numbers, while device size, poles and earth-leakage class are resolved through the
 * base helpers.
 */
using DraneDex.Model.Elements.Devices;
using DraneDex.Model.Elements.Devices.ConcreteDevices.AdditionalPowerDevices;

namespace DraneDex.DevicesDataBase.Context.Initializer.DeviceCreator
{
    internal class RccbCreator : AbstractDeviceCreator
    {
        public RccbCreator(SytaDorDevicesContext devicesContext) : base(devicesContext)
        {
        }

        public override Device Create(Record record)
        {
            // A missing leakage current reads as 0; an invalid poles or class name throws
            // InvalidCastException after the device size lookup has run.
            var device = new ResidualCurrentCircuitBreaker()
            {
                BreakingCapacity = record.GetValueAsDouble("BreakingCapacity"),
                RatedCurrent = record.GetValueAsDouble("RatedCurrent"),
                DbDeviceSize = GetDeviceSize(record),
                DbPoles = GetPoles(record),
                DbEarthLeakageProtectionClass = GetEarthLeakageProtectionClass(record),
                LeakageCurrent = record.GetValueAsDouble("LeakageCurrent")
            };
            return device;
        }
    }
}
