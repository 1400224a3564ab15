/*
 * Picks a HorizontalAlignment by comparing a bound int, double or decimal with ComparedNumber.
 * Greater or equal gives GreaterOrEqualNumberAlignment, less gives LessNumberAlignment, and
 * converting back is not supported.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace DraneDex.UI.ValueConverters
{
    public class CompareNumberToHorizontalAlignmentValueConverter : IValueConverter
    {
        public double ComparedNumber { get; set; } = 0;
        public HorizontalAlignment GreaterOrEqualNumberAlignment { get; set; } = HorizontalAlignment.Right;
        public HorizontalAlignment LessNumberAlignment { get; set; } = HorizontalAlignment.Left;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return GreaterOrEqualZero(value) ? GreaterOrEqualNumberAlignment : LessNumberAlignment;
        }

        #region Internal methods

        /// <summary>
        /// Compares against ComparedNumber, not zero. Any other type, null included, counts as
        /// greater or equal: with ComparedNumber 10, int 10 gives true, int 9 false and a string
        /// true.
        /// </summary>
        private bool GreaterOrEqualZero(object value)
        {
            switch (value)
            {
                case int i:
                    return i >= ComparedNumber;

                case double d:
                    return d >= ComparedNumber;

                // ComparedNumber is cast to decimal here, and a double outside the decimal range
                // makes that cast throw OverflowException.
                case decimal dec:
                    return dec >= (decimal)ComparedNumber;

                default:
                    return true;
            }
        }

        #endregion Internal methods
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
