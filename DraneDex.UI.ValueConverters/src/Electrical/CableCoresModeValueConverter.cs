/*
 * Turns a CableCoresMode value into its description text for display, logging and returning null
 * if that lookup throws, while conversion back yields null.
 */
using DraneDex.Model.Interfaces.Electrical;
using Enums = DraneDex.Model.Interfaces.Electrical.Enums;
using DraneDex.ServicePrograms.Logger;
using DraneDex.Helpers.Common;
using System;
using System.Globalization;
using System.Windows.Data;

namespace DraneDex.UI.ValueConverters.Electrical
{
    /// <summary>
    /// Shows a cable cores mode through its description text; other values give null.
    /// </summary>
    public class CableCoresModeValueConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // Any value that is not a CableCoresMode, including null, gives null rather than
                // an error.
                return (value is Enums.CableCoresMode mode) ? mode.GetDescription() : null;
            }
            catch (Exception e)
            {
                Logger.Error(e);
                return null;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Text in the target is never parsed back into a mode.
            return null;
        }
    }
}
