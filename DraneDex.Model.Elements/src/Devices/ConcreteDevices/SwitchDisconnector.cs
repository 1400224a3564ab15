/*
 * Models a switch disconnector, which is also the base of the curve breakers. It marks its kind in
 * SwitchDisconnectorType and creates switch-specific instances under the first free id at or above
 * the one requested.
 */
namespace DraneDex.Model.Elements.Devices.ConcreteDevices
{
    using System.Linq;

    using Interfaces.Devices;
    using Interfaces.Enums.Devices;

    public class SwitchDisconnector : AbstractElectricalDevice, ISwitchDisconnector
    {
        public SwitchDisconnector()
        {
            SwitchDisconnectorType = SwitchDisconnectorType.SwitchDisconnector;
        }

        public SwitchDisconnectorType SwitchDisconnectorType { get; set; }

        /// <summary>
        /// Same free-id search as the base class, but it creates a switch instance so that
        /// subclasses get switch-specific instance data.
        /// </summary>
        public override IDeviceInstance CreateDeviceInstance(int id)
        {
            // The id counts upward until no existing instance uses it, so with ids 1, 2 and 4
            // taken, a request for 1 gives 3.
            while (DeviceInstances.Any(n => n.Id == id))
            {
                id++;
            }

            var switchDisconnectorInstance = new SwitchDisconnectorInstance(this, id);
            DeviceInstances.Add(switchDisconnectorInstance);
            return switchDisconnectorInstance;
        }

        public bool IsCompressionLugBusbar { get; set; }

        public bool IsEverLink { get; set; }

        public override string ModelAsString => $"{Product.Type} {Poles.Value} {RatedCurrent} A";
    }
}
