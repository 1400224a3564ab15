/*
 * Rounds bound double and decimal values to DigitNumber digits via Rounding.Round. ConvertBack
 * parses edited text into an int, a decimal or a double with the invariant culture, in the same
 * order as DecimalConverter.
 */
using DraneDex.Helpers.Common.Math;
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Data;


namespace DraneDex.UI.ValueConverters
{
    public class DecimalConverterRound : IValueConverter
    {
        /// <summary>
        /// The attribute only informs designers and sets nothing, so an unset DigitNumber is 0.
        /// </summary>
        [DefaultValue(null)]
        public int DigitNumber { get; set; }

        #region Public methods

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value)
            {
                case double d:
                    return Rounding.Round(d, DigitNumber);

                case decimal dec:
                    // The decimal becomes a double before rounding, so the result is a double and
                    // very precise decimals lose digits.
                    return Rounding.Round((double)dec, DigitNumber);

                default:
                    // Other values such as int or string pass through as text with commas replaced
                    // by dots.
                    return value?.ToString().Replace(",", ".");
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The parse order int, decimal, double decides the returned type, and unparsable text
            // is returned as is.
            var text = value?.ToString().Replace(",", ".");
            if (int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i))
                return i;
            if (decimal.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal dec))
                return dec;
            if (double.TryParse(text, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out double d))
                return d;
            return text;
        }

        #endregion Public methods
    }
}
