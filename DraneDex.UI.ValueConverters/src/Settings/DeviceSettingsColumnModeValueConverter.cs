/*
 * Gives the localized caption for the two device settings column modes. The binding is one-way,
 * since ConvertBack returns null.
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
    public class DeviceSettingsColumnModeValueConverter : IValueConverter
    {
        /// <summary>
        /// Only circuit protection and additional devices are mapped. Any other value of the enum,
        /// or a value of another type, converts to an empty string.
        /// </summary>
        private static readonly IDictionary<DeviceSettingsColumnMode, string> ColumnModeNames = new Dictionary<DeviceSettingsColumnMode, string>
        {
            { DeviceSettingsColumnMode.CircuitProtection, ColumnModes.CircuitProtection },
            { DeviceSettingsColumnMode.AdditionalDevices, ColumnModes.AdditionalDevices },
        };

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                return value is DeviceSettingsColumnMode mode && ColumnModeNames.ContainsKey(mode) ? ColumnModeNames[mode] : string.Empty;
            }
            catch (Exception e)
            {
                Logger.Error(e);
                // Only unexpected failures get here, since unmapped input never reaches the
                // indexer.
                return null;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
