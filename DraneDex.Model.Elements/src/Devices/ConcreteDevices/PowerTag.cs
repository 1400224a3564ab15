/*
 * Describes a power tag device whose model text is built from product type, rated current and
 * poles.
 */
namespace DraneDex.Model.Elements.Devices.ConcreteDevices
{
    using System.Collections.Generic;

    using Interfaces.Devices;
    using Interfaces.Enums;

    using Resources.Common;

    public class PowerTag : AbstractElectricalDevice, IPowerTag
    {
        /// <summary>
        /// Rendered as type, current with "A", then poles.
        /// </summary>
        public override string ModelAsString => $"{Product.Type} {RatedCurrent}A {Poles}";
        /// <summary>
        /// Fixed table from each of the four directions to a mounting-location text taken from the
        /// Directions resources.
        /// </summary>
        private readonly Dictionary<Direction, string> _mountingLocations = new Dictionary<Direction, string>
        {
            [Direction.Down] = Directions.Below,
            [Direction.Left] = Directions.OnLeft,
            [Direction.Right] = Directions.OnRight,
            [Direction.Up] = Directions.OnTop
        };
    }
}
