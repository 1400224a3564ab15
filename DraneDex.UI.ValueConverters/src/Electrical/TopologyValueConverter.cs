/*
 * Converts between Topology values and their localized display text using one lookup table. The
 * reverse lookup matches on that same text.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using DraneDex.Model.Interfaces.Electrical.Enums;
using DraneDex.ServicePrograms.Logger;

namespace DraneDex.UI.ValueConverters.Electrical
{
   public class TopologyValueConverter : IValueConverter
   {
      public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
      {
         try
         {
            // A Topology with no entry in the table throws KeyNotFoundException. The exception is
            // logged and null is returned.
            return value is Topology topology
               ? _topologyText[topology]
               : null;
         }
         catch (Exception ex)
         {
            Logger.Error(ex);
            return null;
         }
      }

      public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
      {
         try
         {
            // Text is matched against the localized strings. Null or unmatched text falls back to
            // Tree, so converting back always yields a valid topology.
            return _topologyText.ContainsValue(value?.ToString())
               ? _topologyText.First(n => n.Value == value?.ToString()).Key
               : Topology.Tree;
         }
         catch (Exception ex)
         {
            Logger.Error(ex);
            return Topology.Tree;
         }
      }

      /// <summary>
      /// Each converter instance builds its own table, reading the localized strings when the
      /// instance is constructed. Add new Topology members here, or Convert returns null for them.
      /// </summary>
      private readonly Dictionary<Topology, string> _topologyText = new Dictionary<Topology, string>
      {
         [Topology.Tree] = Resources.Common.UserInterface.Topology.Tree,
         [Topology.Star] = Resources.Common.UserInterface.Topology.Star
      };
   }
}
