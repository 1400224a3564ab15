/*
 * Chooses a Visibility for energy meters. A value that is an EnergyMeter, or a device instance
 * whose Device is one, gets IsEnergyMeterVisibility; everything else, null included, gets
 * IsNotEnergyMeterVisibility.
 */
using DraneDex.Model.Elements.Devices.ConcreteDevices;
using DraneDex.Model.Interfaces.Devices;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace DraneDex.UI.ValueConverters.Electrical
{
    public class EnergyMeterVisibilityValueConverter : IValueConverter
    {
        /// <summary>
        /// Swapping the two properties in markup inverts the converter, so it hides content for
        /// energy meters instead of showing it.
        /// </summary>
        public Visibility IsEnergyMeterVisibility { get; set; } = Visibility.Visible;

        public Visibility IsNotEnergyMeterVisibility { get; set; } = Visibility.Collapsed;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is EnergyMeter || value is IDeviceInstance { Device: EnergyMeter } ? IsEnergyMeterVisibility : IsNotEnergyMeterVisibility;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
