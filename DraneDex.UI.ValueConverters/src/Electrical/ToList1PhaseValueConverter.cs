/*
 * Returns the members of the bound value's enum type, dropping the names listed in the converter
 * parameter. Such a list can feed a selector while some choices are hidden.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace DraneDex.UI.ValueConverters.Electrical
{
   public class ToList1PhaseValueConverter : IValueConverter
   {
      public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
      {
         // Only the value's type matters here, not which member it is. Non-enum values give null.
         if (!(value is Enum))
            return null;

         var excludingString = parameter?.ToString() ?? string.Empty;
         // The parameter is a semicolon-separated list of member names. For example "A;;B" gives
         // ["A", "B"], because empty entries are dropped. A null parameter excludes nothing.
         var removalArray = excludingString.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
         var removalList = new List<string>(removalArray);
         var enumType = value.GetType();
         var values = Enum.GetValues(enumType);
         
         try
         {
            // Names are compared exactly and are case-sensitive. The result is a lazily evaluated
            // sequence of boxed enum values.
            return values.Cast<object>().Where(enumVal => !removalList.Contains(Enum.GetName(enumType, enumVal)));
         }
         catch (ArgumentNullException)
         {
            return values;
         }
         catch (ArgumentException)
         {
            return values;
         }
      }

      public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
      {
         return null;
      }
   }
}
