/*
 * An auxiliary contact device. It exposes its auxiliary device type through the interface but
 * stores it in a property of the concrete type.
 */
namespace DraneDex.Model.Elements.Devices.ConcreteDevices.AuxiliaryDevices
{
    using Interfaces.Devices;

    public class AuxiliaryContact : AbstractElectricalDevice, IAuxiliaryContact
    {
        public bool Ti24 { get; set; }
        public IAuxiliaryDeviceType AuxiliaryDeviceType
        {
            get => DbAuxiliaryDeviceType;
            // The cast throws InvalidCastException for any other IAuxiliaryDeviceType
            // implementation, while null passes through unchanged.
            set => DbAuxiliaryDeviceType = (AuxiliaryDeviceType)value;
        }

        public virtual AuxiliaryDeviceType DbAuxiliaryDeviceType { get; set; }
    }
}
