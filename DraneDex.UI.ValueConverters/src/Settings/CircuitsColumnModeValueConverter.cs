/*
 * Gives the localized caption for each circuits table column mode, for display only.
 */
using DraneDex.Model.Interfaces.Enums.Settings;
using DraneDex.ServicePrograms.Logger;
using DraneDex.Resources.Common.UserInterface;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;

namespace DraneDex.UI.ValueConverters.Settings
{
    public class CircuitsColumnModeValueConverter : IValueConverter
    {
        /// <summary>
        /// The map is static, so every instance shares it. A mode not listed here converts to an
        /// empty string instead of throwing.
        /// </summary>
        private static readonly IDictionary<CircuitsColumnMode, string> ColumnModeNames = new Dictionary<CircuitsColumnMode, string>
        {
            { CircuitsColumnMode.All, ColumnModes.All },
            { CircuitsColumnMode.PowerCalculation, ColumnModes.PowerCalculation },
            { CircuitsColumnMode.Cable, ColumnModes.Cable },
            { CircuitsColumnMode.CircuitBreaker, ColumnModes.CircuitBreaker },
            { CircuitsColumnMode.CircuitParameters, ColumnModes.CircuitParameters }
        };

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // Checking ContainsKey before the indexer keeps unknown modes and non-enum input
                // off the exception path. Only unexpected failures reach the catch, which returns
                // null.
                return value is CircuitsColumnMode mode && ColumnModeNames.ContainsKey(mode) ? ColumnModeNames[mode] : string.Empty;
            }
            catch (Exception e)
            {
                Logger.Error(e);
                return null;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Returning null means a selection is never pushed back through this converter.
            return null;
        }
    }
}
