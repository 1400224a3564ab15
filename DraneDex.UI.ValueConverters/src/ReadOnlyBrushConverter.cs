/*
 * Chooses ReadOnlyBrush for a double that is positive infinity or above decimal.MaxValue, the same
 * limit DecimalConverter shows as unlimited. Everything else gets DefaultBrush, and both brushes
 * are null until set.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace DraneDex.UI.ValueConverters
{
    public class ReadOnlyBrushConverter : IValueConverter
    {
        public Brush DefaultBrush { get; set; }
        public Brush ReadOnlyBrush { get; set; }
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is double propertyValue)
            {
                // NaN, negative infinity and every non-double value, decimal included, get
                // DefaultBrush.
                return double.IsPositiveInfinity(propertyValue) || propertyValue > (double)decimal.MaxValue ? ReadOnlyBrush : DefaultBrush;
            }

            return DefaultBrush;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
