/*
 * Builds an AuxiliaryContact from a record by resolving its auxiliary device type against stored
 * rows and getting or creating its device size through the shared base helpers.
 */
using DraneDex.Model.Elements.Devices;
using DraneDex.Model.Elements.Devices.ConcreteDevices.AuxiliaryDevices;

namespace DraneDex.DevicesDataBase.Context.Initializer.DeviceCreator
{
    internal class AuxiliaryContactCreator : AbstractDeviceCreator
    {
        public AuxiliaryContactCreator(SytaDorDevicesContext devicesContext) : base(devicesContext)
        {
        }

        public override Device Create(Record record)
        {
            var device = new AuxiliaryContact
            {
                DbAuxiliaryDeviceType = GetAuxiliaryDeviceType(record),
                DbDeviceSize = GetDeviceSize(record)
            };
            return device;
        }
    }
}
