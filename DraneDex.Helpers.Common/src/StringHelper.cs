using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace DraneDex.Helpers.Common
{
    /// <summary>Reads numbers out of names and texts ("QF12" → 12) and counts format placeholders.</summary>
    public static class StringHelper
    {
        /// <summary>The first run of digits as a number, 0 when there is none.</summary>
        public static int FirstInt(this string text)
        {
            var match = Regex.Match(text ?? string.Empty, @"\d+");
            return match.Success && int.TryParse(match.Value, out var result) ? result : 0;
        }

        /// <summary>The last run of digits as a number, <paramref name="defaultValue"/> when there is none.</summary>
        public static int LastInt(this string text, int defaultValue = 0)
        {
            var match = Regex.Match(text ?? string.Empty, @"\d+", RegexOptions.RightToLeft);
            return match.Success && int.TryParse(match.Value, out var result) ? result : defaultValue;
        }

        /// <summary>The text before its last run of digits ("Item12" → "Item"); the whole text when it has none.</summary>
        public static string ToLastInt(string text)
        {
            var match = Regex.Match(text, @"\d+", RegexOptions.RightToLeft);
            return match.Success ? text.Substring(0, match.Index) : text;
        }

        /// <summary>The first number in the text, read with the given decimal separator; 0 when there is none.</summary>
        public static double FirstDouble(this string text, char decimalSeparator = '.')
        {
            var match = Regex.Match(text ?? string.Empty, @"-?\d+(" + Regex.Escape(decimalSeparator.ToString()) + @"\d+)?");
            return match.Success ? double.Parse(match.Value.Replace(decimalSeparator, '.'), CultureInfo.InvariantCulture) : 0;
        }

        public static string GetReverse(this string text) => new string(text.Reverse().ToArray());

        /// <summary>Number of distinct placeholders ({0}, {1:F2} …) in a format string.</summary>
        public static int GetArgumentsCount(this string format)
        {
            return Regex.Matches(format, @"\{(\d+)[^{}]*\}").Cast<Match>().Select(n => n.Groups[1].Value).Distinct().Count();
        }
    }
}
