/*
 * Shows a bound number as a whole-degree Celsius string and parses such a string back into a
 * decimal. Both directions fall back to zero when parsing fails.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace DraneDex.UI.ValueConverters
{
    public class DegreeCelsiusConverter : IValueConverter
    {
        // Convert from primitive -> Degree Celsius
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var numericString = (value != null ? value.ToString() : null) ?? "0";

            // Parsing and the N0 format use the current thread culture, not the binding culture:
            // 21.6 shows as "22 °C".
            if (decimal.TryParse(numericString, out var degreeCelsius)) return $"{degreeCelsius:N0} °C";

            return $"{0:N0} °C";
        }

        // Convert from Degree Celsius => Primitive
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Trailing spaces, degree signs and C letters are trimmed, so "22 °C" parses as 22.
            // Null or fully trimmed text becomes "0".
            var degreeCelsius = (value != null ? value.ToString().TrimEnd(' ', '°', 'C') : null) ?? "0";
            var numericString = string.IsNullOrEmpty(degreeCelsius) ? "0" : degreeCelsius;

            return decimal.TryParse(numericString, out var primitiveValue) ? primitiveValue : decimal.Zero;
        }
    }
}
