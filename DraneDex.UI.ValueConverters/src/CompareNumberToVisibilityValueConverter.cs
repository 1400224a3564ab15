/*
 * Maps a bound int, double or decimal to GreaterOrEqualNumberVisibility when it is at least
 * ComparedNumber and to LessNumberVisibility otherwise. By default this hides negative numbers,
 * and converting back is not supported.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace DraneDex.UI.ValueConverters
{
    public class CompareNumberToVisibilityValueConverter : IValueConverter
    {
        public double ComparedNumber { get; set; } = 0;
        public Visibility GreaterOrEqualNumberVisibility { get; set; } = Visibility.Visible;
        public Visibility LessNumberVisibility { get; set; } = Visibility.Collapsed;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return GreaterOrEqualZero(value) ? GreaterOrEqualNumberVisibility : LessNumberVisibility;
        }

        #region Internal methods

        /// <summary>
        /// Compares against ComparedNumber, not zero. Unknown types and null fall through to true,
        /// so with defaults a string or null stays Visible while int -1 is Collapsed.
        /// </summary>
        private bool GreaterOrEqualZero(object value)
        {
            switch (value)
            {
                case int i:
                    return i >= ComparedNumber;

                case double d:
                    return d >= ComparedNumber;

                case decimal dec:
                    // Casting ComparedNumber to decimal throws OverflowException when it lies
                    // beyond the decimal range.
                    return dec >= (decimal)ComparedNumber;

                default: return true;
            }
        }

        #endregion Internal methods
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
