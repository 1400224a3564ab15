using System;
using System.Collections.Generic;
using System.Linq;
using DraneDex.Model.Interfaces.Devices;
using DraneDex.Resources.Common;

namespace DraneDex.Model.Elements.Devices
{
    /// <inheritdoc cref="ICurve" />
    /// <summary>
    ///     Tripping curves
    /// </summary>
    public class Curve : AbstractProperty, ICurve, IComparable
    {
        /// <summary>
        /// A is a valid name but has no entry in CurveIndexes, so GetIndex throws for it while
        /// GetCurveFactor returns 1.
        /// </summary>
        public const string A = "A";
        public const string B = "B";
        public const string C = "C";
        public const string D = "D";
        public const string K = "K";
        public const string MA = "MA";
        public const string Z = "Z";

        /// <summary>
        ///     Names allowed to the Curve class.
        /// </summary>
        private static readonly List<string> ValidNames = new List<string>
        {
            A, B, C, D, K, MA, Z
        };

        /// <summary>
        ///     dictionary of possible curves with the index key
        /// </summary>
        private static readonly Dictionary<int, string> CurveIndexes = new Dictionary<int, string>
        {
            {2, B},
            {3, C},
            {4, D},
            {11, K},
            {131, MA},
            {26, Z}
        };

        /// <summary>
        ///     Check if the name of a Curve object is valid.
        /// </summary>
        /// <param name="name">Name to check</param>
        /// <returns>true if the name is valid or false otherwise</returns>
        public static new bool ValidName(string name)
        {
            return ValidNames.Contains(name);
        }

        /// <summary>
        ///     Get the curve factor from a curve. This factor is used for the earth current calcul.
        /// </summary>
        /// <returns>The factor equal to 1, 3.6, 5, 10 or 14</returns>
        public double GetCurveFactor()
        {
            // Example: a C curve gives 10, and any name not handled below, such as A or MA, gives
            // 1.
            switch (Name)
            {
                case B:
                    return 5;
                case C:
                    return 10;
                case D:
                    return 14;
                case K:
                    return 14;
                case Z:
                    return 3.6;
                default:
                    return 1;
            }
        }

        /// <inheritdoc />
        public override int GetIndex()
        {
            // Indexes come from CurveIndexes, not list position, so only names with a key there
            // can be indexed.
            if (!CurveIndexes.ContainsValue(Name)) throw new Exception("CurveIndexes don't contains value '" + Name + "'");

            // Keys are fixed codes, not positions: B is 2, K is 11, Z is 26, MA is 131.
            return CurveIndexes.FirstOrDefault(n => n.Value == Name).Key;
        }

        /// <summary>
        ///     Get the name of a Curve object associated to the index parameter
        /// </summary>
        /// <param name="index">The index of the Curve</param>
        /// <returns>The name of the Curve; an unknown index throws a KeyNotFoundException</returns>
        public new static string GetName(int index)
        {
            // Only the keys 2, 3, 4, 11, 26 and 131 resolve; any other index throws.
            if (CurveIndexes.TryGetValue(index, out var value)) return value;

            throw new KeyNotFoundException(string.Format("Key '{0}' not found in {1}", index, nameof(CurveIndexes)));
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            return obj.GetType() == GetType() && Equals((Curve) obj);
        }

        /// <summary>
        ///     <see cref="IEquatable{T}" />
        /// </summary>
        protected bool Equals(Curve other)
        {
            return Name == other.Name;
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            return Name != null ? Name.GetHashCode() : 0;
        }

        /// <summary>
        ///     <see cref="IComparable.CompareTo" />
        /// </summary>
        /// <param name="obj">Object to compare</param>
        /// <returns>
        ///     A signed number indicating the relative values of this instance and the value parameter.
        ///     Less than zero: This instance precedes value in the sort order.
        ///     Zero: This instance occurs in the same position in the sort order as value.
        ///     Greater than zero: This instance follows value in the sort order or value is null.
        /// </returns>
        public int CompareTo(object obj)
        {
            if (obj == null || !(obj is Curve other)) return 1;
            // Sorting uses the key values, so MA (131) sorts after Z (26) despite the declaration
            // order.
            var x = GetIndex();
            var y = other.GetIndex();
            if (x < y) return -1;
            if (x > y) return 1;
            return 0;
        }
    }
}
