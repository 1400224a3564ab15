/*
 * Shows an enum value as the text of its Description attribute, or as its name when it has none.
 * Null yields DependencyProperty.UnsetValue so the binding uses its fallback, and ConvertBack
 * returns the value unchanged.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Windows;
using System.Windows.Data;

namespace DraneDex.UI.ValueConverters
{
    public class EnumValueConverter : IValueConverter
    {
        #region Converters members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A non-null value that is not an Enum throws InvalidCastException here.
            return value == null ? DependencyProperty.UnsetValue : GetDescription((Enum)value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }

        #endregion Converters members

        public static string GetDescription(Enum en)
        {
            var type = en.GetType();
            // Combined flags or undefined numbers produce ToString text that names no single
            // member, so GetMember finds nothing and that text is returned.
            var memInfo = type.GetMember(en.ToString());

            if (memInfo.Length <= 0) return en.ToString();
            var attrs = memInfo[0].GetCustomAttributes(typeof(DescriptionAttribute), false);

            //ReSharper disable once ArrangeMethodOrOperatorBody
            return attrs.Length > 0 ? ((DescriptionAttribute)attrs[0]).Description : en.ToString();
        }
    }
}
