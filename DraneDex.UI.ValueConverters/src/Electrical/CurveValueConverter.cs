/*
 * Shows a curve by its name: Convert returns the Name of an ICurve and null for anything else, and
 * logs any exception. ConvertBack always returns null, so the binding is one-way.
 */
using DraneDex.Model.Interfaces.Devices;
using DraneDex.ServicePrograms.Logger;
using System;
using System.Globalization;
using System.Windows.Data;

namespace DraneDex.UI.ValueConverters.Electrical
{
    public class CurveValueConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                return value is ICurve curve ? curve.Name : null;
            }
            catch (Exception e)
            {
                Logger.Error(e);
                return null;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
