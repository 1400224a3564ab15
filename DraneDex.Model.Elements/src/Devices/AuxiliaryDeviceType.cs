using System;
using System.Collections.Generic;
using DraneDex.Model.Interfaces.Devices;
using DraneDex.Resources.Common;

// ReSharper disable InheritdocConsiderUsage

namespace DraneDex.Model.Elements.Devices
{
    /// <inheritdoc cref="IAuxiliaryDeviceType" />
    /// <summary>
    ///     Auxiliary device type
    /// </summary>
    public class AuxiliaryDeviceType : AbstractProperty, IAuxiliaryDeviceType
    {
        /// <summary>
        ///     Undervoltage Release
        /// </summary>
        public const string MN = "MN";

        /// <summary>
        ///     Time Delay Module for Undervoltage Release
        /// </summary>
        public const string MSU = "MSU";

        /// <summary>
        ///     Shunt Release
        /// </summary>
        public const string MX = "MX";

        /// <summary>
        /// Combined shunt release with auxiliary contact; its list position fixes the index
        /// GetIndex returns.
        /// </summary>
        public const string MX_OF = "MX+OF";

        /// <summary>
        ///     Auxiliary contact
        /// </summary>
        public const string OF = "OF";

        /// <summary>
        /// Combined values are separate names, so "OF+SD" is valid while its order reversed is not.
        /// </summary>
        public const string OF_OF = "OF+OF";
        public const string OF_SD = "OF+SD";
        public const string OF_SD24 = "OF+SD24";

        /// <summary>
        ///     Fault signaling contact
        /// </summary>
        public const string SD = "SD";

        /// <summary>
        ///     Names allowed to the AuxiliaryDeviceType class.
        /// </summary>
        private static readonly List<string> ValidNames = new List<string>
        {
            MN, MSU, MX, MX_OF, OF, OF_OF, OF_SD, OF_SD24, SD
        };

        /// <summary>
        ///     Check if the name of an AuxiliaryDeviceType is allowed to the class
        /// </summary>
        /// <param name="name">Name to check</param>
        /// <returns>true if the value is valid or false otherwise</returns>
        public static new bool ValidName(string name) => ValidNames.Contains(name);

        /// <inheritdoc />
        public override int GetIndex()
        {
            // An unlisted name throws rather than returning 0, which IndexOf alone would give as
            // -1 + 1.
            if (!ValidNames.Contains(Name))
                throw new Exception("ValidNames don't contains value '" + Name + "'");

            // The index is one-based list position: MN is 1, MX is 3, SD is 9, so inserting a name
            // shifts all later indexes.
            return ValidNames.IndexOf(Name) + 1;
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // Exact type match is required, so a subclass instance never equals a base instance
            // with the same name.
            return obj.GetType() == GetType() && Equals((AuxiliaryDeviceType) obj);
        }

        /// <summary>
        ///     <see cref="IEquatable{T}" />
        /// </summary>
        protected bool Equals(AuxiliaryDeviceType other)
        {
            // Equality goes by Name only, and the hash code uses Name too, so equal objects hash
            // alike whatever their Ids.
            return Name == other.Name;
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            return Name?.GetHashCode() ?? 0;
        }
    }
}
