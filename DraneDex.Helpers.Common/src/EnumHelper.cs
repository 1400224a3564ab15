/*
 * Turns enum values into display text, using their Description attribute where one is present.
 */
using System;
using System.ComponentModel;
using System.Linq;

namespace DraneDex.Helpers.Common
{
    public static class EnumHelper
    {
        /// <summary>The member's Description attribute, its name when it has none.</summary>
        public static string GetDescription(this Enum value)
        {
            // A value that names no single member, such as combined flags or an undefined number,
            // finds no member, so its ToString text is returned.
            var member = value.GetType().GetMember(value.ToString()).FirstOrDefault();
            var attribute = (DescriptionAttribute)member?.GetCustomAttributes(typeof(DescriptionAttribute), false).FirstOrDefault();
            return attribute?.Description ?? value.ToString();
        }
    }
}
