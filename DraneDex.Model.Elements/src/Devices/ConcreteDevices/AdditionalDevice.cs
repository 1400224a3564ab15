/*
 * An electrical device with no extra data whose model text is just its product type, or an empty
 * string when that type is null.
 */
namespace DraneDex.Model.Elements.Devices.ConcreteDevices
{
    using Interfaces.Devices;

    public class AdditionalDevice : AbstractElectricalDevice
    {
        public override string ModelAsString => Product.Type ?? "";
    }
}
