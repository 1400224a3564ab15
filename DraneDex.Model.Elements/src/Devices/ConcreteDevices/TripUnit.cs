/*
 * A trip unit catalogue entry. It keeps its setting ranges as raw strings, which TripUnitInstance
 * parses, and exposes its rating as In. It sorts by Id.
 */
namespace DraneDex.Model.Elements.Devices.ConcreteDevices
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;

    using Interfaces.Devices;

    public class TripUnit : Device, ITripUnit, IComparable
    {
        public double Rating { get; set; }
        public string IrAsString { get; set; }
        public string IoAsString { get; set; }
        public string IsdAsString { get; set; }
        public string IiAsString { get; set; }
        public string TripClassAsString { get; set; }
        public string TrAsString { get; set; }
        public string TsdAsString { get; set; }
        public string RatedCurrentsAsString { get; set; }

        /// <summary>
        /// Parsed again on every read into a new list. Example: "100, 160,250" gives [100, 160,
        /// 250]; a null string gives null, and a non-integer entry throws FormatException.
        /// </summary>
        public List<int> RatedCurrents =>
            RatedCurrentsAsString?.Split(',').Select(
                   n => int.Parse(
                       n.Trim(),
                       NumberStyles.Number,
                       CultureInfo.InvariantCulture))
               .ToList();

        public double In => Rating;

        /// <summary>
        /// A null Product yields a leading space followed by the rating.
        /// </summary>
        public override string ModelAsString => $"{Product?.Type} {Rating}";

        public int CompareTo(object obj)
        {
            // Null or any non-TripUnit object sorts before this instance; otherwise the order
            // follows Id ascending.
            if (obj == null || !(obj is TripUnit item))
                return 1;
            return Id < item.Id
                ? -1
                : Id > item.Id
                    ? 1
                    : 0;
        }
    }
}
