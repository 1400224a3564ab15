/*
 * Splits a designation into a prefix, its last digit run as an integer counter, and the non-digit
 * tail after it, so callers can rebuild the text with rising numbers. GetParts reverses the
 * characters, then GetSuffix and GetValue consume from the front of that shared list in turn, so
 * the suffix must be taken first; the leftover, reversed back, is the prefix.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DraneDex.Helpers.Common;

namespace DraneDex.UI.MainWindow.ElectricalDataView.Helpers
{
    internal class PrefixValueSuffix
    {
        public int Value { get; set; }
        public string Prefix { get; }
        public string Suffix { get; }

        public PrefixValueSuffix(string text, string defaultPrefix = null)
        {
            // Null or empty text starts at 1 with the default prefix, and Suffix stays null.
            if (!string.IsNullOrEmpty(text))
            {
                (string, string, string) result = GetParts(text);

                // For 'QF12a' the parts are '12', 'QF' and 'a', and FirstInt turns the digit
                // string into Value.
                Value = result.Item1.FirstInt();
                Prefix = result.Item2;
                Suffix = result.Item3;
            }
            else
            {
                Value = 1;
                Prefix = defaultPrefix ?? string.Empty;
            }
        }


        private (string, string, string) GetParts(string sourceValue)
        {
            List<char> reverceValue = sourceValue.Reverse().ToList();
            string suffix = GetSuffix(reverceValue);
            string value = GetValue(reverceValue);

            string prefix;
            // With no digits GetSuffix has consumed the whole text, e.g. 'Cable', so it becomes
            // the prefix and counting starts at 1: Cable1, Cable2.
            if (string.IsNullOrEmpty(value))
            {
                value = "1";
                prefix = suffix;
                suffix = string.Empty;
            }
            else
            {
                // List<T>.Reverse flips the leftover characters in place back into reading order.
                reverceValue.Reverse();
                prefix = string.Join(string.Empty, reverceValue);
            }

            return (value, prefix, suffix);
        }


        private static string GetSuffix(IList<char> reverceValue)
        {
            var result = string.Empty;
            while (reverceValue.Count > 0)
            {
                var symbol = reverceValue[0];
                if (symbol >= '0' && symbol <= '9')
                {
                    break;
                }

                result += symbol.ToString();
                reverceValue.RemoveAt(0);
            }

            result = result.GetReverse();

            return result;
        }


        private static string GetValue(IList<char> reverceValue)
        {
            var result = string.Empty;
            while (reverceValue.Count > 0)
            {
                var symbol = reverceValue[0];
                if (symbol < '0' || symbol > '9')
                {
                    break;
                }

                result += symbol.ToString();
                reverceValue.RemoveAt(0);
            }

            result = result.GetReverse();

            return result;
        }
    }
}
