/*
 * Formats a load given in watts as kilowatt text, with an optional unit suffix. Other values fall
 * back to ToString, and errors are logged and give null.
 */
using DraneDex.ServicePrograms.Logger;
using DraneDex.Helpers.Common.Math;
using DraneDex.Resources.Common;
using System;
using System.Diagnostics;
using System.Globalization;
using System.Windows.Data;

namespace DraneDex.UI.ValueConverters.Electrical
{
    public class LoadValueConverter : IValueConverter
    {
        public bool ShowUnits { get; set; } = false;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                switch (value)
                {
                    case double watt:
                        // Rounding is applied to the watt value, and the division by 1000 comes
                        // after it, so the number shown is in kilowatts to match the kW suffix.
                        // string.Format without a provider uses the current thread culture, not
                        // the culture argument, so the decimal separator follows the thread.
                        return string.Format("{0}", Rounding.Round(((double?)new DecimalConverterRound().Convert(value, targetType, parameter, culture)).GetValueOrDefault(), 4, 3) / 1000) + GetUnits();
                    default:
                        return value?.ToString() ?? string.Empty;
                }
            }
            catch (Exception e)
            {
                Debug.WriteLine(e);
                Logger.Error(e);
                return null;
            }
        }

        private string GetUnits()
        {
            return ShowUnits ? " " + Units.kW : string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
