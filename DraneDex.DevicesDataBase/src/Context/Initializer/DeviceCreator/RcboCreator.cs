/*
 * Builds a ResidualCurrentBreakerOvercurrentProtection from a record: breaking, rated and leakage
 * currents are copied as numbers, while curve, device size, poles and earth-leakage class come
 * from the base helpers.
 */
using DraneDex.Model.Elements.Devices;
using DraneDex.Model.Elements.Devices.ConcreteDevices;

namespace DraneDex.DevicesDataBase.Context.Initializer.DeviceCreator
{
    internal class RcboCreator : AbstractDeviceCreator
    {
        public RcboCreator(SytaDorDevicesContext devicesContext) : base(devicesContext)
        {
        }

        public override Device Create(Record record)
        {
            // Initializers run in the order written, so a new device size row may already be saved
            // when a later poles or earth-leakage name throws.
            var device = new ResidualCurrentBreakerOvercurrentProtection()
            {
                BreakingCapacity = record.GetValueAsDouble("BreakingCapacity"),
                RatedCurrent = record.GetValueAsDouble("RatedCurrent"),
                DbCurve = GetCurve(record),
                DbDeviceSize = GetDeviceSize(record),
                DbPoles = GetPoles(record),
                DbEarthLeakageProtectionClass = GetEarthLeakageProtectionClass(record),
                LeakageCurrent = record.GetValueAsDouble("LeakageCurrent")
            };
            return device;
        }
    }
}
