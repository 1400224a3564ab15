/*
 * A configured trip unit. At construction, each setting string of the ITripUnit is parsed into a
 * factor or value list, rated values for In-based lists are filled in, and each current setting
 * starts at its list maximum. Setting Io rescales Ir, and setting Ir rescales Isd, each keeping
 * the previous ratio. The nested reader turns strings such as "0.4,0.5 x In" or "[2..10]" into
 * lists.
 */
namespace DraneDex.Model.Elements.Devices
{
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;

    using Interfaces.Devices;

    public class TripUnitInstance : ITripUnitInstance
    {
        private double _io;
        private double _ir;

        public TripUnitInstance(ITripUnit tripUnit)
        {
            TripUnit = tripUnit;
            // Must run after TripUnit is assigned; with a null trip unit every list stays null and
            // every setting stays 0.
            SetDefaultProperties();
        }

        public ITripUnit TripUnit { get; }

        public double Ii { get; set; }

        public double Io
        {
            get => _io;
            set
            {
                // The ratio is taken before _io changes. Example: Io 100 with Ir 80 gives 0.8, so
                // setting Io to 200 makes Ir 160. With no previous Io the list's MaxFactor is
                // used, and 0 if there is no list.
                var currentFactor = _io > 0
                    ? Ir / _io
                    : IrList?.MaxFactor ?? 0;
                _io = value;
                // Updates the Ir list's rated value before Ir is recomputed, so factor-based Ir
                // values follow the new Io.
                if (IrList?.RatedValuePropertyName == nameof(Io))
                {
                    IrList.RatedValue = Io;
                }

                // Goes through the Ir setter, which in turn rescales Isd.
                Ir = Io * currentFactor;
            }
        }

        public double Ir
        {
            get => _ir;
            set
            {
                // Same pattern one level down. Example: Ir 80 with Isd 400 gives factor 5, so Ir
                // 160 makes Isd 800.
                var currentFactor = _ir > 0
                    ? Isd / _ir
                    : IsdList?.MaxFactor ?? 0;
                _ir = value;
                if (IsdList?.RatedValuePropertyName == nameof(Ir))
                {
                    IsdList.RatedValue = Ir;
                }

                Isd = Ir * currentFactor;
            }
        }

        public double Isd { get; set; }

        public double TripClass { get; set; }

        public double Tr { get; set; }

        public double Tsd { get; set; }

        public IFactorValueList IiList { get; set; }

        public IFactorValueList IoList { get; set; }

        public IFactorValueList IrList { get; set; }

        public IFactorValueList IsdList { get; set; }

        public IFactorValueList TripClassList { get; set; }

        public IFactorValueList TrList { get; set; }

        public IFactorValueList TsdList { get; set; }

        public bool I2t { get; set; }

        public bool IiDeactivated { get; set; }

        /// <summary>
        /// Parses all seven strings again, replacing any earlier lists, then resets Io, Ir, Isd and
        /// Ii.
        /// </summary>
        public void SetDefaultProperties()
        {
            if (TripUnit == null)
                return;

            var tripUnitReader = new TripUnitReader();
            IrList = tripUnitReader.Read(TripUnit.IrAsString);
            IoList = tripUnitReader.Read(TripUnit.IoAsString);
            IsdList = tripUnitReader.Read(TripUnit.IsdAsString);
            IiList = tripUnitReader.Read(TripUnit.IiAsString);
            TripClassList = tripUnitReader.Read(TripUnit.TripClassAsString);
            TrList = tripUnitReader.Read(TripUnit.TrAsString);
            TsdList = tripUnitReader.Read(TripUnit.TsdAsString);

            // nameof gives "In", so lists written as "... x In" take the trip unit's rating as
            // their rated value.
            if (IrList?.RatedValuePropertyName == nameof(TripUnit.In))
            {
                IrList.RatedValue = TripUnit.In;
            }

            if (IsdList?.RatedValuePropertyName == nameof(TripUnit.In))
            {
                IsdList.RatedValue = TripUnit.In;
            }

            if (IiList?.RatedValuePropertyName == nameof(TripUnit.In))
            {
                IiList.RatedValue = TripUnit.In;
            }

            // Order matters: Io goes first and cascades into Ir and Isd, but Ir and Isd are then
            // overwritten with their own list maxima.
            Io = IoList?.MaxValue ?? 0;
            Ir = IrList?.MaxValue ?? 0;
            Isd = IsdList?.MaxValue ?? 0;
            Ii = IiList?.MaxValue ?? 0;
        }

        public class TripUnitReader
        {
            /// <summary>
            /// Returns null for null or empty input. Any "x" marks a factor list; other input is
            /// read as absolute values.
            /// </summary>
            internal FactorValueList Read(string input)
            {
                if (string.IsNullOrEmpty(input))
                    return null;

                var factorValueList = new FactorValueList();
                if (input.Contains("x"))
                {
                    ReadFactors(factorValueList, input);
                }
                else
                {
                    ReadValues(factorValueList, input);
                }

                return factorValueList;
            }

            private static void ReadFactors(FactorValueList factorValueList, string input)
            {
                // Example: "0.4, 0.5 x In" gives factors [0.4, 0.5] and property name "In".
                var parts = input.Split('x');
                var valuesPart = parts[0].Trim();
                var propertyPart = parts[1].Trim();
                factorValueList.RatedValuePropertyName = propertyPart;

                factorValueList.Factors = GetValues(valuesPart);
            }

            private static void ReadValues(FactorValueList factorValueList, string input)
            {
                // A null property name means these values are not tied to any rated value.
                factorValueList.RatedValuePropertyName = null;
                factorValueList.Values = GetValues(input);
            }

            private static List<double> GetValues(string valuesAsString)
            {
                // Only bracketed text containing ".." is treated as a range; anything else must be
                // comma-separated invariant-culture numbers, or double.Parse throws.
                if ((valuesAsString.StartsWith("[") &&
                     valuesAsString.EndsWith("]") &&
                     valuesAsString.Contains(".."))
                )
                {
                    return GetValuesFromSteps(valuesAsString);
                }
                else
                {
                    return valuesAsString
                        .Split(',')
                        .Select(
                            n => double.Parse(
                                n.Trim(),
                                NumberStyles.Number,
                                CultureInfo.InvariantCulture))
                        .ToList();
                }
            }

            private static List<double> GetValuesFromSteps(string valuesAsString)
            {
                // Example: "[0.4,0.45..1]" becomes "0.4,0.45" and "1", giving a start of 0.4, a
                // step of 0.05 and an end of 1.
                valuesAsString = valuesAsString.Trim('[', ']');
                var s = valuesAsString.Replace("..", "|").Split('|');
                var fromStr = s[0].Split(',');
                var min = fromStr[0];
                var max = s[1];
                var from = double.Parse(min, NumberStyles.Number, CultureInfo.InvariantCulture);
                var to = double.Parse(max, NumberStyles.Number, CultureInfo.InvariantCulture);
                // An explicit second value sets the step as its difference from the start.
                // Otherwise the finer decimal precision of the two bounds is used: "[0.5..1.25]"
                // steps by 0.01 and "[2..10]" steps by 1.
                var step = fromStr.Length > 1
                    && !string.IsNullOrEmpty(fromStr[1])
                        ? double.Parse(fromStr[1], NumberStyles.Number, CultureInfo.InvariantCulture) - from
                        : System.Math.Min(GetStep(min), GetStep(max));
                var result = new List<double>();
                // The tiny tolerance keeps the end value when repeated additions land just above
                // it.
                for (var v = from; v <= to + 0.00000000000001; v += step)
                {
                    result.Add(v);
                }

                return result;
            }

            private static double GetStep(string valueAsString)
            {
                var index = valueAsString.IndexOf('.');
                // Counts the digits after the dot: "1.25" gives 10^-2 = 0.01, and a value with no
                // dot gives 1.
                return index < 0
                    ? 1
                    : System.Math.Pow(10, -(valueAsString.Length - index - 1));
            }
        }
    }
}
