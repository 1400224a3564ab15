/*
 * Turns a bound switch-disconnector instance into the view that shows it. Trip-unit breakers get a
 * TripUnitCircuitBreakerItemView holding the whole instance. Any other non-null breaker gets a
 * SwitchDisconnectorItemView holding only the device. Anything else, including a null value or a
 * value that is not an instance, gets an empty UserControl. Conversion runs one way only.
 */
using System;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Data;
using DraneDex.Curves.Plot.Views.Controls;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Devices;

namespace DraneDex.Curves.Plot.ValueConverters
{
    public class SwitchDisconnectorItemValueConverter : IValueConverter
    {
        public object Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            var switchDisconnectorInstance = value as ISwitchDisconnectorInstance;
            var switchDisconnector = switchDisconnectorInstance?.SwitchDisconnector;
            switch (switchDisconnector)
            {
                // This case must stay before "not null", which would otherwise also match
                // trip-unit breakers.
                case ITripUnitCircuitBreaker:
                    return new TripUnitCircuitBreakerItemView
                    {
                        SwitchDisconnectorInstance = switchDisconnectorInstance!
                    };
                case not null:
                    return new SwitchDisconnectorItemView
                    {
                        SwitchDisconnector = switchDisconnector
                    };
                default:
                    return new UserControl();
            }
        }

        public object ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
