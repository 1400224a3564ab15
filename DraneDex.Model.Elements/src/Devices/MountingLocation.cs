using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Resources;
using DraneDex.Model.Interfaces.Devices;

namespace DraneDex.Model.Elements.Devices
{
    /// <inheritdoc cref="IMountingLocation" />
    /// <summary>
    ///     Mounting locations for electrical devices objects.
    /// </summary>
    public class MountingLocation : AbstractProperty, IMountingLocation
    {
        public const string Bottom = "Bottom";
        /// <summary>
        /// Constants declared after the dictionary below are still usable in it, because const
        /// values are fixed when the code is compiled.
        /// </summary>
        public const string Left = "Left";

        /// <summary>
        ///     Localized display names of the mounting locations.
        /// </summary>
        private static readonly ResourceManager MountingLocationResources = new ResourceManager(typeof(MountingLocation));

        /// <summary>
        ///     Names allowed to the MountingLocation class.
        /// </summary>
        private static readonly Dictionary<string, string> MountingLocationNames = new Dictionary<string, string>
        {
            { Bottom, MountingLocationResources.GetString("Bottom", CultureInfo.CurrentCulture) },
            { Left, MountingLocationResources.GetString("Left", CultureInfo.CurrentCulture) },
            { Right, MountingLocationResources.GetString("Right", CultureInfo.CurrentCulture) },
            { Top, MountingLocationResources.GetString("Top", CultureInfo.CurrentCulture) }
        };

        public const string Right = "Right";
        public const string Top = "Top";

        public virtual List<AbstractElectricalDevice> ElectricalDevices { get; set; }

        /// <summary>
        ///     The display name value
        /// </summary>
        public string Value
        {
            get
            {
                // An unlisted name throws, and ToString throws with it.
                if (!MountingLocationNames.TryGetValue(Name, out var name))
                    throw new KeyNotFoundException($"'{Name}' not found in {nameof(MountingLocationNames)}");

                return name;
            }
        }

        /// <summary>
        ///     Get the dispaly name value
        /// </summary>
        /// <param name="name">The position name</param>
        /// <returns>The dispaly name; an unknown name throws a KeyNotFoundException</returns>
        public static string GetContactValue(string name)
        {
            // Despite its name, this returns the mounting location display name for a stored name
            // such as "Left".
            if (!MountingLocationNames.TryGetValue(name, out var contactValue))
                throw new KeyNotFoundException($"'{name}' not found in {nameof(MountingLocationNames)}");

            return contactValue;
        }

        /// <summary>
        ///     Check if the name of a MountingLocation object is valid.
        /// </summary>
        /// <param name="name">MountingLocation name to check</param>
        /// <returns>true if the name is valid or false otherwise</returns>
        public static new bool ValidName(string name)
        {
            return MountingLocationNames.ContainsKey(name);
        }

        /// <inheritdoc />
        public override int GetIndex()
        {
            if (!MountingLocationNames.ContainsKey(Name))
                throw new KeyNotFoundException($"Key '{Name}' not found in {nameof(MountingLocationNames)}");

            // One-based in insertion order: Bottom is 1, Left is 2, Right is 3, Top is 4.
            return MountingLocationNames.Keys.ToList().IndexOf(Name) + 1;
        }

        /// <inheritdoc />
        public override string ToString()
        {
            return Value;
        }
        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // Exact type match is required before names are compared.
            if (obj.GetType() != GetType()) return false;

            return Equals((MountingLocation) obj);
        }

        /// <summary>
        ///     <see cref="IEquatable{T}" />
        /// </summary>
        protected bool Equals(MountingLocation other) => string.Equals(Name, other.Name);

        /// <inheritdoc />
        public override int GetHashCode() => Name != null ? Name.GetHashCode() : 0;
    }
}
