/*
 * Builds a RemoteControlDevice from one Record: the Ti24 flag is read from the field named after
 * the property, while the poles list and device size come from helpers inherited from
 * AbstractDeviceCreator.
 */
using DraneDex.Model.Elements.Devices;
using DraneDex.Model.Elements.Devices.ConcreteDevices.AuxiliaryDevices;

namespace DraneDex.DevicesDataBase.Context.Initializer.DeviceCreator
{
    internal class RemoteControlDeviceCreator : AbstractDeviceCreator
    {
        public RemoteControlDeviceCreator(SytaDorDevicesContext devicesContext) : base(devicesContext)
        {
        }

        public override Device Create(Record record)
        {
            var device = new RemoteControlDevice
            {
                Ti24 = record.GetValueAsBool(nameof(RemoteControlDevice.Ti24))
            };
            device.DbPolesList = GetPolesList(record);
            device.DbDeviceSize = GetDeviceSize(record);

            return device;
        }
    }
}
