/*
 * Maps the Logic enum to localized And/Or text and back through one fixed dictionary, with None
 * shown as empty text. Failures in either direction are logged and yield null or Logic.None.
 */
using DraneDex.Model.Interfaces.Enums;
using DraneDex.ServicePrograms.Logger;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using LogicResources = DraneDex.Resources.Common.UserInterface.Logic;

namespace DraneDex.UI.ValueConverters
{
    public class LogicValueConverter : IValueConverter
    {
        private readonly Dictionary<Logic, string> _logicText = new Dictionary<Logic, string>
        {
            [Logic.None] = string.Empty,
            [Logic.And] = LogicResources.And,
            [Logic.Or] = LogicResources.Or
        };

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // A Logic value missing from the dictionary, such as a cast number, makes the
                // indexer throw KeyNotFoundException, which the catch turns into null.
                return value is Logic logic ? _logicText[logic] : null;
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
                // Reverse lookup by text: empty text maps to None, and unknown or null text also
                // gives Logic.None. If two entries shared a text, the first in enumeration order
                // would win.
                return _logicText.ContainsValue(value?.ToString()) ? _logicText.First(n => n.Value == value?.ToString()).Key : Logic.None;
            }
            catch (Exception e)
            {
                Logger.Error(e);
                return Logic.None;
            }
        }
    }
}
