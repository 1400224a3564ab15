/*
 * Translates the filter rule enum to localized operator text and back, using one dictionary for
 * both directions. Convert indexes by rule, and a missing entry is caught, logged and returned as
 * null. ConvertBack searches the texts and falls back to Rule.Equals.
 */
using DraneDex.Model.Interfaces.Enums;
using DraneDex.ServicePrograms.Logger;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace DraneDex.UI.ValueConverters
{
    public class RuleValueConverter : IValueConverter
    {
        /// <summary>
        /// The map covers twelve rules. If two rules shared one text, ConvertBack would return
        /// whichever matching entry First meets first.
        /// </summary>
        private readonly Dictionary<Rule, string> _ruleText = new Dictionary<Rule, string>
        {
            { Rule.Equals, Resources.Common.UserInterface.Rules.Equals_ },
            { Rule.DoesNotEqual, Resources.Common.UserInterface.Rules.DoesNotEquals },
            { Rule.IsGreaterThan, Resources.Common.UserInterface.Rules.IsGreaterThan },
            { Rule.IsGreaterThanOrEqualTo, Resources.Common.UserInterface.Rules.IsGreaterThanOrEqualTo },
            { Rule.IsLessThan, Resources.Common.UserInterface.Rules.IsLessThan },
            { Rule.IsLessThanOrEqualTo, Resources.Common.UserInterface.Rules.IsLessThanOrEqualTo },
            { Rule.Contains, Resources.Common.UserInterface.Rules.Contains },
            { Rule.DoesNotContain, Resources.Common.UserInterface.Rules.DoesNotContain },
            { Rule.BeginsWith, Resources.Common.UserInterface.Rules.BeginsWith },
            { Rule.DoesNotBeginWith, Resources.Common.UserInterface.Rules.DoesNotBeginWith },
            { Rule.EndsWith, Resources.Common.UserInterface.Rules.EndsWith },
            { Rule.DoesNotEndWith, Resources.Common.UserInterface.Rules.DoesNotEndWith }
        };

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                return (value is Rule rule) ? _ruleText[rule] : null;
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
                // ContainsValue is checked first, so First never throws on a miss; null or unknown
                // text gives Rule.Equals.
                return _ruleText.ContainsValue(value?.ToString()) ? _ruleText.First(n => n.Value == value?.ToString()).Key : Rule.Equals;
            }
            catch (Exception e)
            {
                Logger.Error(e);
                // This uses the same default as a miss, so even a failed lookup leaves a valid
                // rule in the source.
                return Rule.Equals;
            }
        }
    }
}
