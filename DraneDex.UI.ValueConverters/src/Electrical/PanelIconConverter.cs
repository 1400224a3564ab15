/*
 * Picks an icon view for an electrical element by type. Panels get an icon chosen by their phase
 * count, transformers get the transformer icon, and other types or non-electrical values give
 * null.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Resources.View.Base.ResourceDictionaries.Icons;

namespace DraneDex.UI.ValueConverters.Electrical
{
   public class PanelIconConverter : IValueConverter
   {
      public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
      {
         if (!(value is IElectrical electrical))
            return null;

         // A new view object is created on each conversion, so icons are not shared between bound
         // elements.
         switch (electrical.ElectricalType)
         {
            case ElectricalType.ElectricalPanel:
               // Two and Three phases get their own icons, and any other value of PhasesNumber
               // falls through to the single-phase icon.
               if (electrical.PowerElectrical.PhasesNumber == Model.Interfaces.Electrical.Enums.PhasesNumber.Two)
                  return new PanelIconView(ElectricalPanelType.Two_phases);

               if (electrical.PowerElectrical.PhasesNumber == Model.Interfaces.Electrical.Enums.PhasesNumber.Three)
                  return new PanelIconView(ElectricalPanelType.Three_phases);

               return new PanelIconView(ElectricalPanelType.Single_phase);

            case ElectricalType.ElectricalTransformer:
               // Transformers ignore the phase count.
               return new TranfsformerIconView();
         }

         return null;
      }

      public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
      {
         throw new NotImplementedException();
      }
   }
}
