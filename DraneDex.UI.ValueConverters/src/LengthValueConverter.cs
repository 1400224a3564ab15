/*
 * Rescales a bound length between millimeters, meters and kilometers and rounds it to DigitNumber
 * digits via Rounding.Round. ConvertBack applies the inverse scale to edited text without
 * rounding. The Unit values are base-10 exponents relative to meters, and the two private helpers
 * turn them into powers of ten.
 */
using DraneDex.Helpers.Common;
using DraneDex.Helpers.Common.Math;
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Data;


namespace DraneDex.UI.ValueConverters
{
    public class LengthValueConverter : IValueConverter
    {
        /// <summary>
        /// Each value is the power of ten of that unit in meters, so a new unit needs only its
        /// exponent.
        /// </summary>
        public enum Unit
        {
            Millimeter = -3,
            Meter = 0,
            Kilometer = 3
        }

        public Unit SourceUnit { get; set; } = Unit.Meter;
        public Unit TargetUnit { get; set; } = Unit.Meter;

        [DefaultValue(null)]
        public int DigitNumber { get; set; }

        #region Converter interface

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value)
            {
                case int i:
                    return Rounding.Round(GetConvertedValue(i), DigitNumber);

                case double d:
                    return Rounding.Round(GetConvertedValue(d), DigitNumber);

                case decimal dec:
                    return Rounding.Round(GetConvertedValue((double)dec), DigitNumber);

                default:
                    // Other inputs such as strings are scanned by FirstDouble. When it yields
                    // null, the result is an empty string rather than a number.
                    double? temp = value?.ToString().FirstDouble();
                    return temp != null ? (object)Rounding.Round(GetConvertedValue(temp.Value), DigitNumber) : string.Empty;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var text = value?.ToString().Replace(",", ".");
            if (int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i))
                return GetBackConvertedValue(i);
            if (decimal.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal dec))
                return GetBackConvertedValue((double)dec);
            if (double.TryParse(text, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out double d))
                return GetBackConvertedValue(d);
            // Text that the three parses reject falls back to the number FirstDouble finds in it,
            // and null input converts back from 0.
            return GetBackConvertedValue(value != null ? value.ToString().FirstDouble() : 0);
        }
        #endregion

        #region Convert

        private double GetConvertedValue(double d)
        {
            // With SourceUnit Millimeter (-3) and TargetUnit Meter (0): 2500 * 10^-3 / 10^0 = 2.5.
            return d * Math.Pow(10, (int)SourceUnit) / Math.Pow(10, (int)TargetUnit);
        }

        private double GetBackConvertedValue(double d)
        {
            // Inverse of GetConvertedValue: 2.5 / 10^-3 * 10^0 = 2500, back in source units.
            // Powers of ten computed as doubles can leave tiny errors, and nothing rounds them
            // here.
            return d / Math.Pow(10, (int)SourceUnit) * Math.Pow(10, (int)TargetUnit);
        }

        #endregion
    }
}
