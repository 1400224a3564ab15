/*
 * A generic cable that only stores its core count, core cross-section and diameter as plain
 * overridden properties.
 */
namespace DraneDex.Model.Elements.Devices.ConcreteDevices
{
    using Interfaces.Devices;

    public class Cable : AbstractCable
    {
        public override int Cores { get; set; }

        public override double SectionCore { get; set; }

        public override double Diameter { get; set; }

        public override string WeightAsString { get; }
    }
}
