/*
 * Turns a bound device instance into a command that removes that instance from its owner. Any
 * other value yields null, so the binding gets no command.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using DraneDex.Helpers.Common;
using DraneDex.Model.Interfaces.Devices;
using DraneDex.ServicePrograms.Logger;

namespace DraneDex.UI.ValueConverters.Devices
{
   public class DeleteDeviceCommandConverter : IValueConverter
   {
      public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
      {
         if (!(value is IDeviceInstance deviceInstance))
            return null;



         // A new handler is built on each conversion and captures this specific instance. It can
         // always execute.
         return new CommandHandler
         {
            CanExecuteFunc = () => true,
            CommandAction = () =>
            {
               // A failure while deleting is written to the log and not passed on to whoever
               // invoked the command.
               try
               {
                  deviceInstance.DeleteFromOwner();
               }
               catch (Exception ex)
               {
                  Logger.Error(ex);
               }
            }
         };
      }

      public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
      {
         throw new NotImplementedException();
      }
   }
}
