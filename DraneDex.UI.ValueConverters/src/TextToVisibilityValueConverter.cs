/*
 * Shows an element only when it is bound to a non-empty string. Null, empty text and non-string
 * values collapse it, while whitespace-only text counts as visible because IsNullOrEmpty does not
 * trim.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace DraneDex.UI.ValueConverters
{
    public class TextToVisibilityValueConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is string text ? string.IsNullOrEmpty(text) ? Visibility.Collapsed : Visibility.Visible : Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotImplementedException();
    }
}
