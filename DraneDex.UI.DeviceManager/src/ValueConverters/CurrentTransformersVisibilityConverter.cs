/*
 * WPF binding converter that shows a control only for energy meters without direct input, and
 * collapses it for any other bound value; it works one way only.
 */
using DraneDex.Model.Interfaces.Devices;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace DraneDex.UI.DeviceManager.ValueConverters
{
    /// <summary>
    /// Converts a device's direct input to a visibility
    /// </summary>
    public class CurrentTransformersVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Accepts either a device or a device instance, which is unwrapped to its device; any
            // other value leaves this null.
            var device = (value as IDevice) ?? (value as IDeviceInstance)?.Device;
            return GetCurrentTransformersVisibility(device);
        }

        private static Visibility GetCurrentTransformersVisibility(IDevice device)
        {
            switch (device)
            {
                case IEnergyMeter energyMeter:
                    return energyMeter.DirectInput ? Visibility.Collapsed : Visibility.Visible;
            }

            // Null devices and non-meter devices fall through to here.
            return Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Conversion is one-way, so two-way bindings fail here.
            throw new NotSupportedException();
        }
    }
}
