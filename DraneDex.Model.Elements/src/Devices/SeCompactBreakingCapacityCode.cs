/*
 * A breaking-capacity code whose Name is a letter code. The code is looked up in a fixed table to
 * give its current, and a separate switch picks the voltage. Instance members read Name and static
 * members take the code as an argument. Current, Voltage and GetIndex throw for an unknown code,
 * while ValidName reports it as false. Equality and hashing go by Name, so two instances with the
 * same code behave as the same key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DraneDex.Model.Interfaces.Devices;

namespace DraneDex.Model.Elements.Devices
{
    public class SeCompactBreakingCapacityCode : AbstractProperty, IBreakingCapacityCode
    {
        /// <summary>
        /// GetIndex ranks codes by their position in this table's key sequence, so editing or
        /// reordering the entries can change indexes already in use.
        /// </summary>
        private static readonly Dictionary<string, int> Currents = new Dictionary<string, int>
        {
            {"B", 25000},
            {"F", 36000},
            {"N", 50000},
            {"H", 70000},
            {"S", 100000},
            {"L", 150000},
            {"R", 200000},
            {"HB1", 75000},
            {"HB2", 100000}
        };

        public const string B = "B";
        public const string F = "F";
        public const string H = "H";
        public const string L = "L";
        public const string N = "N";
        public const string R = "R";
        public const string S = "S";
        public const string HB1 = "HB1";
        public const string HB2 = "HB2";

        public int Current
        {
            get
            {
                if (!Currents.TryGetValue(Name, out int current))
                    throw new KeyNotFoundException($"'{Name}' not found in Currents");
                return current;
            }
        }

        /// <summary>
        /// Every code in the table except HB1 and HB2 gives 415, and those two give 690. A name
        /// outside the switch throws ArgumentOutOfRangeException, not KeyNotFoundException.
        /// </summary>
        public int Voltage => GetVoltage(Name);

        public static int GetCurrent(string code)
        {
            if (!Currents.TryGetValue(code, out int current))
                throw new KeyNotFoundException($"'{code}' not found in Currents");

            return current;
        }

        public static int GetVoltage(string code)
        {
            switch (code)
            {
                case B:
                case F:
                case H:
                case L:
                case N:
                case R:
                case S:
                    return 415;
                case HB1:
                case HB2:
                    return 690;


                default:
                    throw new ArgumentOutOfRangeException(nameof(code), code, new ArgumentOutOfRangeException().Message);
            }
        }

        public static bool ValidName(string name)
        {
            return Currents.ContainsKey(name);
        }

        public override int GetIndex()
        {
            if (!Currents.ContainsKey(Name))
                throw new KeyNotFoundException($"Key '{Name}' not found in Currents");

            // The index is one-based: "B" gives 1 and "HB2" gives 9. The ContainsKey check above
            // keeps IndexOf from returning -1, which would make the result 0.
            return Currents.Keys.ToList().IndexOf(Name)+1;
        }

        #region Equals

        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            if (ReferenceEquals(this, obj)) return true;
            // The exact runtime type must match, so a subclass instance never equals a base
            // instance even when the Name is the same.
            if (obj.GetType() != this.GetType()) return false;
            return Equals((SeCompactBreakingCapacityCode)obj);
        }

        protected bool Equals(SeCompactBreakingCapacityCode other)
        {
            return Name == other.Name;
        }


        /// <summary>
        /// Hashes by Name, matching Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return Name?.GetHashCode() ?? 0;
        }
        #endregion
    }
}
