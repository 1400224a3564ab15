/*
 * Maps each demand factor option to a localized label and back. One dictionary serves both
 * directions: Convert looks the option up by key, and ConvertBack searches the values for the
 * selected text.
 */
using DraneDex.Model.Interfaces.Electrical;
using Enums = DraneDex.Model.Interfaces.Electrical.Enums;
using DraneDex.ServicePrograms.Logger;
using DraneDex.Resources.Common;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace DraneDex.UI.ValueConverters.Electrical
{
    public class DemandFactorOptionValueConverter : IValueConverter
    {
        /// <summary>
        /// An option missing from this map makes the indexer in Convert throw, and the catch turns
        /// that into null, so every option that can be shown needs an entry here.
        /// </summary>
        private readonly Dictionary<Enums.DemandFactorOptionsComboBox, string> _demandFactorText = new Dictionary<Enums.DemandFactorOptionsComboBox, string>
        {
            { Enums.DemandFactorOptionsComboBox.Constant, global::DraneDex.Resources.Common.DemandFactor.DemandFactorOptions.Constant },
            { Enums.DemandFactorOptionsComboBox.LoadTable, global::DraneDex.Resources.Common.DemandFactor.DemandFactorOptions.ByLoad },
            { Enums.DemandFactorOptionsComboBox.QuantityTable, global::DraneDex.Resources.Common.DemandFactor.DemandFactorOptions.ByQuality }
        };

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                return (value is Enums.DemandFactorOptionsComboBox demandFactorOption) ? _demandFactorText[demandFactorOption] : null;
            }
            catch (Exception e)
            {
                Logger.Error(e);
                return null;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // ContainsValue is checked first, so FirstOrDefault never hands back a default
                // pair on a miss. The string comparison is exact and ordinal, and null or unknown
                // text falls back to Constant instead of failing.
                return _demandFactorText.ContainsValue(value?.ToString()) ? _demandFactorText.FirstOrDefault(n => n.Value == value?.ToString()).Key : Enums.DemandFactorOptionsComboBox.Constant;
            }
            catch (Exception e)
            {
                Logger.Error(e);
                return Enums.DemandFactorOptions.Constant;
            }
        }
    }
}
