/*
 * Turns a bound value into a Visibility: Visible when it is a non-empty sequence of reference-type
 * items, or when it is not and Invert is set, otherwise FalseVisibility. Converting back is not
 * supported.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace DraneDex.UI.ValueConverters
{
    public class AnyToVisibilityValueConverter : IValueConverter
    {
        public bool Invert { get; set; } = false;
        public Visibility FalseVisibility { get; set; } = Visibility.Collapsed;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            bool parameterValue = value is IEnumerable<object> enumerable && enumerable.Any();

            // With Invert false only a non-empty sequence gives Visible; with Invert true null, a
            // non-sequence or an empty sequence gives Visible.
            if (!Invert && parameterValue || Invert && !parameterValue)
                return Visibility.Visible;

            return FalseVisibility;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
