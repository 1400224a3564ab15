/*
 * Decides whether a device's description is shown. Device instances are resolved to their device
 * first, and only PowerTag devices hide it. Every other device, and any value that is not a
 * device, leaves it visible.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using DraneDex.Model.Elements.Devices.ConcreteDevices;
using DraneDex.Model.Interfaces.Devices;

namespace DraneDex.UI.ValueConverters.Devices
{
   public class ShowAdditionalDeviceDescriptionConverter : IValueConverter
   {
      /// <inheritdoc />
      public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
      {
         if (value is IDeviceInstance deviceInstance)
         {
            return ShowDeviceInstanceDescription(deviceInstance.Device);
         }

         if (value is IDevice device)
         {
            return ShowDeviceInstanceDescription(device);
         }

         // Anything that is neither an instance nor a device falls back to visible, so the
         // description is hidden only for a recognised PowerTag.
         return Visibility.Visible;
      }

      private static Visibility ShowDeviceInstanceDescription(IDevice device)
      {
         switch (device)
         {
            // Collapsed rather than Hidden, so the hidden description also takes up no layout
            // space.
            case PowerTag _:
               return Visibility.Collapsed;
         }
         return Visibility.Visible;
      }

      public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
      {
         throw new NotImplementedException();
      }
   }
}
