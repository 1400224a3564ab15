/*
 * Shows a Uri as its absolute form and turns edited text back into a Uri. Values that are not a
 * Uri pass through Convert unchanged.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace DraneDex.UI.ValueConverters
{
    public class UrlContentValueConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is Uri uri ? uri.AbsoluteUri : (object)value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null becomes an empty string before the Uri is built. Any exception the Uri
            // constructor throws for text that is not an absolute URI is not caught here and
            // reaches the binding.
            string uriText = value != null ? value.ToString() : null;
            if (uriText == null)
            {
                uriText = string.Empty;
            }

            return new Uri(uriText);
        }
    }
}
