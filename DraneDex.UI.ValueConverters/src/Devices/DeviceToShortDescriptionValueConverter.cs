/*
 * Maps a device instance or a device to DeviceHelper's short description. Any other value gives
 * null.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using DraneDex.Model.Elements.Devices;
using DraneDex.Model.Interfaces.Devices;

namespace DraneDex.UI.ValueConverters.Devices
{
   public class DeviceToShortDescriptionValueConverter : IValueConverter
   {
      /// <inheritdoc />
      public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
      {
         // Instances are checked before devices, so a value that is both is described through its
         // Device property.
         if (value is IDeviceInstance deviceInstance)
            return DeviceHelper.GetShortDescription(deviceInstance.Device);

         if (value is IDevice device)
            return DeviceHelper.GetShortDescription(device);

         return null;
      }

      public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
      {
         throw new NotImplementedException();
      }
   }
}
