/*
 * Formats bound numbers as invariant-culture text and shows the localized unlimited text for
 * values beyond the decimal range. ConvertBack parses edited text back into an int, a decimal or a
 * double.
 */
using DraneDex.Resources.Common.UserInterface;
using System;
using System.Globalization;
using System.Windows.Data;


namespace DraneDex.UI.ValueConverters
{
    public class DecimalConverter : IValueConverter
    {
        #region Public methods

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value)
            {
                case double d:
                    // Positive infinity or any double above decimal.MaxValue, about 7.9e28, shows
                    // the unlimited text. NaN and negative infinity fail both tests and format as
                    // "NaN" and "-Infinity".
                    return double.IsPositiveInfinity(d) || d > (double)decimal.MaxValue ? Dictionary.unlimited : d.ToString(CultureInfo.InvariantCulture);

                case decimal dec:
                    // Only values above decimal.MaxValue - 1, which in practice means
                    // decimal.MaxValue itself, show the unlimited text.
                    return dec > decimal.MaxValue - 1 ? Dictionary.unlimited : dec.ToString(CultureInfo.InvariantCulture);

                default:
                    // Other types such as int or string pass through ToString with commas turned
                    // into dots. Null stays null.
                    return value?.ToString().Replace(",", ".");
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The parse order int, decimal, double decides the returned type: "5" gives int 5 and
            // "5.5" gives decimal. Commas become dots and the parses use the invariant culture,
            // matching Convert.
            var text = value?.ToString().Replace(",", ".");
            if (int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i))
                return i;
            if (decimal.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal dec))
                return dec;
            if (double.TryParse(text, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out double d))
                return d;
            // Text that all three parses reject, null included, comes back unchanged.
            return text;
        }

        #endregion Public methods
    }
}
