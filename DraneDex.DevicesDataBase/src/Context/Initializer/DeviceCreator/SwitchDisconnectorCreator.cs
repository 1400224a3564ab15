/*
 * Builds a SwitchDisconnector from a record, copying its two currents and two flags and resolving
 * device size and poles through the base helpers.
 */
using DraneDex.Model.Elements.Devices;
using DraneDex.Model.Elements.Devices.ConcreteDevices;

namespace DraneDex.DevicesDataBase.Context.Initializer.DeviceCreator
{
    public class SwitchDisconnectorCreator : AbstractDeviceCreator
    {
        public SwitchDisconnectorCreator(SytaDorDevicesContext devicesContext) : base(devicesContext)
        {
        }

        public override Device Create(Record record)
        {
            var device = new SwitchDisconnector
            {
                BreakingCapacity = record.GetValueAsDouble("BreakingCapacity"),
                RatedCurrent = record.GetValueAsDouble("RatedCurrent"),
                DbDeviceSize = GetDeviceSize(record),
                DbPoles = GetPoles(record),
                IsEverLink = record.GetValueAsBool("IsEverLink"),
                IsCompressionLugBusbar = record.GetValueAsBool("IsCompressionLugBusbar")
            };
            return device;
        }
    }
}
