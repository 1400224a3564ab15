using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Resources;
using DraneDex.Model.Interfaces.Devices;

namespace DraneDex.Model.Elements.Devices
{
    /// <inheritdoc cref="IContacts" />
    /// <summary>
    ///     Contacts on a power contactor objects.
    /// </summary>
    public class Contacts : AbstractProperty, IContacts
    {
        /// <summary>
        /// Constant names put the count after the letters while the values put it first: NO1 is
        /// "1NO".
        /// </summary>
        public const string NO1 = "1NO";
        public const string NO2 = "2NO";
        public const string NO3 = "3NO";
        public const string NO4 = "4NO";
        public const string NC1 = "1NC";
        public const string NC2 = "2NC";
        public const string NC3 = "3NC";
        public const string NC4 = "4NC";
        public const string NO1NC1 = "1NO+1NC";
        public const string NO2NC2 = "2NO+2NC";
        public const string NO3NC1 = "3NO+1NC";
        public const string NC3NO1 = "3NC+1NO";

        /// <summary>
        ///     Localized display names of the contacts.
        /// </summary>
        private static readonly ResourceManager ContactResources = new ResourceManager(typeof(Contacts));

        /// <summary>
        ///     Names allowed to the Contacts class.
        /// </summary>
        private static readonly Dictionary<string, string> ContactNames = new Dictionary<string, string>
        {
            { NO1, ContactResources.GetString("NO1", CultureInfo.CurrentCulture) },
            { NO2, ContactResources.GetString("NO2", CultureInfo.CurrentCulture) },
            { NO3, ContactResources.GetString("NO3", CultureInfo.CurrentCulture) },
            { NO4, ContactResources.GetString("NO4", CultureInfo.CurrentCulture) },
            { NC1, ContactResources.GetString("NC1", CultureInfo.CurrentCulture) },
            { NC2, ContactResources.GetString("NC2", CultureInfo.CurrentCulture) },
            { NC3, ContactResources.GetString("NC3", CultureInfo.CurrentCulture) },
            { NC4, ContactResources.GetString("NC4", CultureInfo.CurrentCulture) },
            { NO1NC1, ContactResources.GetString("NO1NC1", CultureInfo.CurrentCulture) },
            { NO2NC2, ContactResources.GetString("NO2NC2", CultureInfo.CurrentCulture) },
            { NO3NC1, ContactResources.GetString("NO3NC1", CultureInfo.CurrentCulture) },
            { NC3NO1, ContactResources.GetString("NC3NO1", CultureInfo.CurrentCulture) }
        };

        /// <summary>
        ///     The display name with the contact and function name.
        /// </summary>
        public string Value
        {
            get
            {
                // An unlisted name throws instead of returning a default display name, and
                // ToString throws with it.
                if (!ContactNames.TryGetValue(Name, out var name))
                    throw new KeyNotFoundException($"'{Name}' not found in {nameof(ContactNames)}");

                return name;
            }
        }

        /// <summary>
        ///     Get the full name with the contact and function name.
        /// </summary>
        /// <param name="name">The contact name</param>
        /// <returns>The full name of the contact; an unknown name throws a KeyNotFoundException</returns>
        public static string GetContactValue(string name)
        {
            // Takes the stored name such as "1NO", not the resource key such as "NO1".
            if (!ContactNames.TryGetValue(name, out var contactValue))
                throw new KeyNotFoundException($"'{name}' not found in {nameof(ContactNames)}");

            return contactValue;
        }

        /// <summary>
        ///     Check if the name of a Contacts object is valid.
        /// </summary>
        /// <param name="name">Contacts type name to check</param>
        /// <returns>true if the name is valid or false otherwise</returns>
        public static new bool ValidName(string name)
        {
            return ContactNames.ContainsKey(name);
        }

        /// <inheritdoc />
        public override int GetIndex()
        {
            if (!ContactNames.ContainsKey(Name))
                throw new KeyNotFoundException($"Key '{Name}' not found in {nameof(ContactNames)}");

            // Position is the dictionary key enumeration order, which with only additions and no
            // removals matches the insertion order: 1NO is 1, 3NC+1NO is 12.
            return ContactNames.Keys.ToList().IndexOf(Name) + 1;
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
            if (obj.GetType() != GetType()) return false;

            return Equals((Contacts) obj);
        }

        /// <summary>
        ///     <see cref="IEquatable{T}" />
        /// </summary>
        protected bool Equals(Contacts other)
        {
            // Ordinal comparison of names only; Id does not take part in equality.
            return string.Equals(Name, other.Name);
        }

        /// <inheritdoc />
        public override int GetHashCode() => Name != null ? Name.GetHashCode() : 0;
    }
}
