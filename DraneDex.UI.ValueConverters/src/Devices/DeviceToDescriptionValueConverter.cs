/*
 * Maps a device, or the device behind a device instance, to its diagram-view description from
 * DeviceHelper. Any other value gives null.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using DraneDex.Model.Elements.Devices;
using DraneDex.Model.Interfaces.Devices;

namespace DraneDex.UI.ValueConverters.Devices
{
   public class DeviceToDescriptionValueConverter : IValueConverter
   {
      /// <inheritdoc />
      public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
      {
         // The IDevice check runs first, so a value that implements both interfaces is described
         // directly and not through its Device property.
         if (value is IDevice device)
            return DeviceHelper.GetDescriptionForDiagramView(device);

         if (value is IDeviceInstance instance)
            return DeviceHelper.GetDescriptionForDiagramView(instance.Device);

         return null;
      }

      public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
      {
         throw new NotImplementedException();
      }
   }
}
