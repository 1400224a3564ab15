/*
 * Builds a PowerCable from a record's core count and electrical and physical figures, with a
 * second Create overload that also attaches the conductor material, resolved from a short name
 * passed in separately.
 */
using System;
using DraneDex.Model.Elements.Devices;
using DraneDex.Model.Elements.Devices.ConcreteDevices;

namespace DraneDex.DevicesDataBase.Context.Initializer.DeviceCreator
{
    internal class PowerCableCreator : AbstractDeviceCreator
    {
        public PowerCableCreator(SytaDorDevicesContext devicesContext) : base(devicesContext)
        {
        }

        /// <summary>
        /// Calls the record-only Create and narrows the result to PowerCable, throwing
        /// InvalidCastException if it is not one, before setting Material.
        /// </summary>
        public Device Create(Record record, string materialShortName)
        {
            var device = Create(record);
            if (!(device is PowerCable cable)) throw new InvalidCastException("device is not PowerCable");
            // An invalid short name throws; a valid one with no stored row leaves Material null.
            cable.Material = GetMaterial(materialShortName);
            return cable;
        }

        public override Device Create(Record record)
        {
            var device = new PowerCable
            {
                Cores = record.GetValueAsInt("Cores"),
                SectionCore = record.GetValueAsDouble("SectionCore"),
                Diameter = record.GetValueAsDouble("Diameter"),
                Weight = record.GetValueAsDouble("Weight"),
                R0 = record.GetValueAsDouble("R0"),
                R1 = record.GetValueAsDouble("R1"),
                X0 = record.GetValueAsDouble("X0"),
                X1 = record.GetValueAsDouble("X1"),
            };
            return device;
        }
    }
}
