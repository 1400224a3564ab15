/*
 * Formats voltages for display. Doubles are passed through DecimalConverterRound, rounded by
 * Rounding.Round and optionally suffixed with the localized volt unit. Other values are shown
 * through ToString.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Windows.Data;
using DraneDex.Helpers.Common.Math;
using DraneDex.ServicePrograms.Logger;

namespace DraneDex.UI.ValueConverters.Electrical
{
   public class VoltageValueConverter : IValueConverter
   {
      /// <summary>
      /// When true, a space and the localized volt unit are appended to converted doubles only.
      /// </summary>
      public bool ShowUnits { get; set; }=false;

      public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
      {
         try
         {
            switch (value)
            {
               case double v:
                  // The result of DecimalConverterRound is cast to double?. If it is null, 0 is
                  // rounded instead, and a non-double result ends in the catch block.
                  return $"{Rounding.Round(((double?)new DecimalConverterRound().Convert(value, targetType, parameter, culture)).GetValueOrDefault(), 3, 3)}{GetUnits()}";

               default:
                  // Non-double values such as preformatted strings pass through as text. A null
                  // value becomes an empty string.
                  return value?.ToString() ?? string.Empty;
            }

         }
         catch (Exception ex)
         {
            // Errors go to both the debugger output and the application log, and the binding
            // receives null.
            Debug.WriteLine(ex);
            Logger.Error(ex);
            return null;
         }
      }

      private string GetUnits()
      {
         return ShowUnits ? $" {Resources.Common.Units.V}" : string.Empty;
      }

      public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
      {
         return null;
      }
   }
}
