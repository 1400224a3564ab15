/*
 * A remote control device whose model text combines the product type, the names of its poles and
 * an optional Ti24 suffix.
 */
namespace DraneDex.Model.Elements.Devices.ConcreteDevices.AuxiliaryDevices
{
    using System.Linq;

    using Interfaces.Devices;

    public class RemoteControlDevice : AbstractElectricalDevice, IRemoteControlDevice
    {
        public bool Ti24 { get; set; }

        public string PolesListAsString => string.Join(", ", PolesList.Select(n => n.Name));

        /// <summary>
        /// Example: type "RC", poles named L1 and N, and Ti24 set give "RC L1, N Ti24"; without
        /// Ti24 nothing is appended.
        /// </summary>
        public override string ModelAsString => Product.Type + " " + PolesListAsString
                                                              + (Ti24 ? " Ti24" : string.Empty);
    }
}
