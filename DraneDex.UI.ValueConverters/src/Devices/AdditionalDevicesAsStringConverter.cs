/*
 * Builds one comma-separated line of product model names from a device container and its circuit
 * breaker instance, for display in a binding. Non-container values yield null.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using DraneDex.Model.Interfaces.Devices;

namespace DraneDex.UI.ValueConverters.Devices
{
   public class AdditionalDevicesAsStringConverter : IValueConverter
   {
      public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
      {
         if (!(value is IElectricalDeviceContainer electricalDeviceContainer))
            return null;

         var switchingDevice = electricalDeviceContainer.CircuitBreakerInstance;

         // Names appear in this order: the container's additional devices, the container's
         // auxiliary devices, then the breaker's additional and auxiliary devices. Duplicates are
         // kept.
         var instances = electricalDeviceContainer.AdditionalDevices
            .Concat(electricalDeviceContainer.AuxiliaryDevices)
            .Concat(switchingDevice.AdditionalDevices)
            .Concat(switchingDevice.AuxiliaryDevices);

         // For two devices with model names "A" and "B", the result is "A, B". With no devices it
         // is an empty string.
         var instancesList = string.Join(", ",
            instances.Select(n => n.ProductModel.Name));

         return instancesList;
      }

      public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
      {
         throw new NotImplementedException();
      }
   }
}
