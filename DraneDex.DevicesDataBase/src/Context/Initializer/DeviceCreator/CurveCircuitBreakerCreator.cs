/*
 * Builds a CurveCircuitBreaker from a record, copying breaking capacity and rated current and
 * resolving curve, device size and poles through the base helpers; an invalid curve or poles name
 * throws InvalidCastException.
 */
using DraneDex.Model.Elements.Devices;
using DraneDex.Model.Elements.Devices.ConcreteDevices;

namespace DraneDex.DevicesDataBase.Context.Initializer.DeviceCreator
{
    public class CurveCircuitBreakerCreator : AbstractDeviceCreator
    {
        public CurveCircuitBreakerCreator(SytaDorDevicesContext devicesContext) : base(devicesContext)
        {
        }

        public override Device Create(Record record)
        {
            var device = new CurveCircuitBreaker
            {
                BreakingCapacity = record.GetValueAsDouble("BreakingCapacity"),
                RatedCurrent = record.GetValueAsDouble("RatedCurrent"),
                DbCurve = GetCurve(record),
                DbDeviceSize = GetDeviceSize(record),
                DbPoles = GetPoles(record)
            };
            return device;
        }
    }
}
