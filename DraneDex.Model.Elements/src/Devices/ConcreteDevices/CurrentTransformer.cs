/*
 * A current transformer that stores its secondary current, bus sizes and profile. It formats a
 * primary/secondary ratio for display.
 */
namespace DraneDex.Model.Elements.Devices.ConcreteDevices
{
    using Interfaces.Devices;

    public class CurrentTransformer : AbstractElectricalDevice, ICurrentTransformer
    {
        /// <summary>
        /// Uses ActualCurrent, while ModelAsString below uses RatedCurrent, so the two strings can
        /// differ when those values differ.
        /// </summary>
        public string CurrentTransformerRatio => $"{ActualCurrent} / {SecondaryCurrent}";

        /// <summary>
        /// Defaults to 5 until it is set explicitly.
        /// </summary>
        public double SecondaryCurrent  { get; set; } = 5;

        public double Diameter { get; set; }

        public string BusSize1 { get; set; }

        public string BusSize2 { get; set; }

        public string BusSize3 { get; set; }

        public string Profile { get; set; }

        /// <summary>
        /// Example: type "CT", rated 100 and the default secondary current give "CT 100/5 A".
        /// </summary>
        public override string ModelAsString => $"{Product.Type} {RatedCurrent}/{SecondaryCurrent} A";

        public bool Ti24 { get; set; } = false;
    }
}
