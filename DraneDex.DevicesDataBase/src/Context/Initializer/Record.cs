/*
 * Holds one row of named values and converts each one to the type a creator asks for. All typed
 * getters read through GetValue, so an absent key behaves like a stored null: text comes back
 * null, numbers 0 and flags false. Numeric text that does not parse throws InvalidCastException,
 * as does a value of an unexpected runtime type in any getter.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace DraneDex.DevicesDataBase.Context.Initializer
{
    /// <summary>
    /// Запись из временного хранилища
    /// </summary>
    public class Record
    {
        /// <summary>
        /// Keys use the default case-sensitive comparer, so "RatedCurrent" and "ratedcurrent" are
        /// different fields.
        /// </summary>
        private readonly Dictionary<string, object> _fields;

        public Record()
        {
            _fields = new Dictionary<string, object>();
        }

        public void AddValue(string key, object value)
        {
            // Dictionary.Add throws ArgumentException on a repeated key, so each field can be
            // added once per record.
            _fields.Add(key, value);
        }

        public string GetValueAsString(string key)
        {
            var value = GetValue(key);
            switch (value)
            {
                case string s:
                    return s;
                case null:
                    return null;
                default:
                    throw new InvalidCastException($"'{value}' is not {nameof(String)}");
            }
        }

        public double GetValueAsDouble(string key)
        {
            var value = GetValue(key);
            switch (value)
            {
                // Only a boxed double passes directly; a stored int falls to the default branch
                // and throws.
                case double d:
                    return d;
                case string s:
                    // Invariant culture with NumberStyles.Any reads "1.5" as 1.5 on any machine
                    // and accepts group separators, so "1,000" gives 1000.
                    if (double.TryParse(s, NumberStyles.Any, CultureInfo.InvariantCulture, out var value2)) 
                        return value2;
                    throw new InvalidCastException($"'{value}' is not {nameof(Double)}; key = {key}");
                case null:
                    return 0;
                default:
                    throw new InvalidCastException($"'{value}' is not {nameof(String)}; key = {key}");
            }
        }

        public int GetValueAsInt(string key)
        {
            var value = GetValue(key);
            switch (value)
            {
                case int i:
                    return i;
                case string s:
                    // Integer parsing rejects a fraction, so "12.0" throws here.
                    if (int.TryParse(s, out var v)) return v;
                    throw new InvalidCastException($"'{value}' is not {nameof(Int32)}");
                case null:
                    return 0;
                default:
                    throw new InvalidCastException($"'{value}' is not {nameof(String)}");
            }
        }

        public bool GetValueAsBool(string key)
        {
            var value = GetValue(key);
            switch (value)
            {
                // A stored int is true when non-zero, e.g. 2 gives true.
                case int i:
                    return i != 0;
                case string s:
                    {
                        // Lower-casing makes the tokens below case-insensitive, so "YES" matches
                        // "yes".
                        s = s.ToLower();
                        switch (s)
                        {
                            case "1":
                            case "yes":
                            case "да":
                            case "+":
                                return true;
                            case "0":
                            case "no":
                            case "нет":
                            case "-":
                                return false;
                            default:
                                // Any other text falls back to bool.TryParse, so "true" gives
                                // true, while unparseable text such as "maybe" gives false instead
                                // of throwing.
                                return bool.TryParse(s, out var b) && b;
                        }
                    }
                case null:
                    return false;
                default:
                    throw new InvalidCastException($"'{value}' is not {nameof(String)}");
            }
        }

        private object GetValue(string key)
        {
            return _fields.TryGetValue(key, out var o) ? o : null;
        }
    }
}
