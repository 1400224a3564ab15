using System;
using System.Globalization;
using System.Windows.Data;
using DraneDex.Model.Interfaces.Electrical.Enums;
using DraneDex.ServicePrograms.Logger;

namespace DraneDex.UI.ValueConverters.Electrical
{
   /// <summary>
   /// Turns a phase into its enum name for display; None and non-phase values show as empty
   /// text.
   /// </summary>
   public class PhaseValueConverter : IValueConverter
   {
      public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
      {
         try
         {
            return value is Phase phase
               ? phase != Phase.None ? phase.ToString() : string.Empty
               : string.Empty;
         }
         catch (Exception ex)
         {
            Logger.Error(ex);
            return null;
         }
      }

      public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
      {
         // One-way converter: edits never write back.
         return null;
      }
   }
}
