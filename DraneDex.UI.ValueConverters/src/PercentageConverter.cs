/*
 * Shows a bound number as invariant-culture percent text with Decimals places and parses such text
 * back to a fraction as a double. Unparsable input becomes 0 in either direction.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace DraneDex.UI.ValueConverters
{
    public class PercentageConverter : IValueConverter
    {
        public int Decimals { get; set; }
        // Convert from decimal -> Percentage
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var numericString = (value != null ? value.ToString().Replace(',', '.') : null) ?? "0";

            // Commas become dots before parsing, and the P format multiplies by 100, so with
            // Decimals 1 the input "0,256" shows as "25.6 %".
            if (double.TryParse(numericString, NumberStyles.Number, CultureInfo.InvariantCulture, out var primitiveValue)) return primitiveValue.ToString($"P{Decimals}", CultureInfo.InvariantCulture);

            return 0.ToString(string.Format("P{0}", Decimals), CultureInfo.InvariantCulture);
        }

        // Convert from Percentage => decimal
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var numericString = (value != null ? value.ToString().TrimEnd(' ', '%').Replace(',', '.') : null) ?? "0";
            var stringToConvert = string.IsNullOrEmpty(numericString) ? "0" : numericString;

            // Trailing spaces and percent signs are trimmed and the number is divided by 100, so
            // "25.6 %" returns 0.256, reversing Convert.
            return double.TryParse(stringToConvert, NumberStyles.Number, CultureInfo.InvariantCulture, out var primitiveValue) ? primitiveValue / 100 : 0d;
        }
    }
}
