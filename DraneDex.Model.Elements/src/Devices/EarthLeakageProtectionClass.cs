using System;
using System.Collections.Generic;
using DraneDex.Model.Interfaces.Devices;
using DraneDex.Resources.Common;

namespace DraneDex.Model.Elements.Devices
{
    /// <inheritdoc cref="IEarthLeakageProtectionClass" />
    /// <summary>
    ///     Earth leakage protection classes.
    /// </summary>
    public class EarthLeakageProtectionClass : AbstractProperty, IEarthLeakageProtectionClass, IComparable
    {
        /// <summary>
        ///     Type AC: responds to alternating sinusoidal residual current, pulsating DC residual currents ond residual current
        ///     combinations
        ///     <para>*Tripping is assured for:</para>
        ///     <para>Alternating sinusoidal residual current.</para>
        ///     <para>It is ensured for even with:</para>
        ///     <para>- Appearance of the residual current with a pulsating DC component</para>
        ///     <para>- Appearance of sinusoidal residual current up to 0.006A superimposed a smooth DC current up to 10mA</para>
        ///     <para>- Appearance of sinusoidal residual current up to 0.015A superimposed a smooth DC current up to 25mA</para>
        /// </summary>
        public const string AC = "AC";

        /// <summary>
        ///     Type A: extends type AC by tripping at pulsating DC residual currents
        ///     <para>*Tripping is assured for:</para>
        ///     <para>Alternating sinusoidal residual current (Ac-Type)</para>
        ///     <para>Pulsating DC residual current</para>
        ///     <para>It is ensured for even with:</para>
        ///     <para>Appearance of sinusoidal DC residual current up to 0.006A superimposed a smooth DC current up to 10mA</para>
        ///     <para>Appearance of sinusoidal residual current up to 0.015A superimposed a smooth DC current up to 25mA</para>
        /// </summary>
        public const string A = "A";

        /// <summary>
        ///     General type
        /// </summary>
        public const string Asi = "Asi";

        /// <summary>
        ///     Names allowed to the EarthLeakageProtectionClass class.
        /// </summary>
        private static readonly List<string> ValidNames = new List<string>
        {
            AC, A, Asi
        };

        /// <summary>
        ///     Check if the name of an EarthLeakageProtectionClass object is allowed to the class
        /// </summary>
        /// <param name="name">The name to check</param>
        /// <returns>true if the name is valid or false otherwise</returns>
        public static new bool ValidName(string name)
        {
            return ValidNames.Contains(name);
        }

        /// <inheritdoc />
        public override int GetIndex()
        {
            // A name outside the list throws here, so CompareTo throws too on such an instance.
            if (!ValidNames.Contains(Name))
                throw new Exception("ValidNames don't contains value '" + Name + "'");

            // One-based position: AC is 1, A is 2, Asi is 3; this order is also the sort order
            // used by CompareTo.
            return ValidNames.IndexOf(Name) + 1;
        }

        /// <summary>
        ///     Get the name of an EarthLeakageProtectionClass object associated to the index parameter
        /// </summary>
        /// <param name="index">The index of the EarthLeakageProtectionClass</param>
        /// <returns>The name of the EarthLeakageProtectionClass; an invalid index throws</returns>
        public static string GetName(int index)
        {
            // Reverses GetIndex: GetName(2) gives "A"; index 0 or above 3 throws
            // ArgumentOutOfRangeException from the list.
            return ValidNames[index - 1];
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            return obj.GetType() == GetType() && Equals((EarthLeakageProtectionClass) obj);
        }

        /// <summary>
        ///     <see cref="IEquatable{T}" />
        /// </summary>
        protected bool Equals(EarthLeakageProtectionClass other)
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
            // Null or a different type sorts this instance after it.
            if (obj == null || !(obj is EarthLeakageProtectionClass other)) return 1;
            // Compares by index, so the list order AC, A, Asi is the sort order.
            var x = GetIndex();
            var y = other.GetIndex();

            // Returns only -1, 0 or 1 rather than a difference of indexes.
            if (x < y) return -1;
            if (x > y) return 1;
            return 0;
        }
    }
}
