/*
 * Models a pole configuration property identified by a string Name such as "4P3d". Three static
 * lookups drive it: a switch maps Name to a pole count, Values maps Name to a display value, and
 * PolesIndexes maps enum integers to names in both directions. Equality and hashing use Name only.
 * Ordering uses the PolesIndexes key, so it follows enum values rather than pole count. Under
 * Json.NET opt-in serialization only members marked for it are written, and no member declared
 * here carries such a mark.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DraneDex.Model.Interfaces.Devices;
using DraneDex.Model.Interfaces.Enums.Devices;
using Newtonsoft.Json;

namespace DraneDex.Model.Elements.Devices
{
    [JsonObject(MemberSerialization.OptIn)]
    public class Poles : AbstractProperty, IPoles, IComparable
    {
        /// <summary>
        /// Not marked for serialization, so the opt-in rule leaves it out of Json output.
        /// </summary>
        public virtual List<AbstractElectricalDevice> ElectricalDevices { get; set; }

        /// <summary>
        /// Returns the count of main poles, e.g. "3P2d" gives 3. P1N and P3N, and any unknown name,
        /// throw. "3P2d" is handled here but is absent from Values and PolesIndexes, so Value and
        /// GetIndex throw for it.
        /// </summary>
        public int PolesNumber
        {
            get
            {
                switch (Name)
                {
                    case P1:
                    case P1D1:
                        return 1;
                    case P2:
                    case P2D1:
                    case P2D2:
                        return 2;
                    case P3:
                    case P3D2:
                    case P3D3:
                        return 3;
                    case P4:
                    case P4D3:
                    case P4D4:
                    case P4D3Nr:
                    case P4D3Ns:
                        return 4;
                    default:
                        throw new ArgumentOutOfRangeException(nameof(Name), Name, new ArgumentOutOfRangeException().Message);
                }
            }
        }

        /// <summary>
        /// Maps each accepted name to its display value. Neutral-pole forms read as the short "+N"
        /// form: "2P1d" becomes "1P+N" and "4P3d" becomes "3P+N". ValidName accepts exactly these
        /// keys.
        /// </summary>
        private static readonly Dictionary<string, string> Values = new Dictionary<string, string>
        {
            {P1, P1},
            {P2, P2},
            {P3, P3},
            {P4, P4},
            {P1D1, P1},
            {P2D1, P1N},
            {P2D2, P2},
            {P3D3, P3},
            {P4D3, P3N},
            {P4D3Nr, P4D3Nr},
            {P4D3Ns, P4D3Ns},
            {P4D4, P4}
        };

        /// <summary>
        /// Keys come from two enums; duplicate integers would make this initializer throw when the
        /// type initializes. Each name appears once as a value, so the reverse lookup in GetIndex
        /// finds a single key.
        /// </summary>
        private static readonly Dictionary<int, string> PolesIndexes = new Dictionary<int, string>
        {
            {(int)DevicePolesIndex.P1D1, P1D1},
            {(int)DevicePolesIndex.P2D2, P2D2},
            {(int)DevicePolesIndex.P3D3, P3D3},
            {(int)DevicePolesIndex.P4D4, P4D4},
            {(int)DevicePolesIndex.P1DN, P2D1},
            {(int)DevicePolesIndex.P3DN, P4D3},
            {(int)DevicePolesIndex.P4D3Nr, P4D3Nr},
            {(int)DevicePolesIndex.P4D3Ns, P4D3Ns},
            {(int)PropertyPolesIndex.P1Collection, P1},
            {(int)PropertyPolesIndex.P2Collection, P2},
            {(int)PropertyPolesIndex.P3Collection, P3},
            {(int)PropertyPolesIndex.P4Collection, P4},
        };

        // 1P
        public const string P1 = "1P";
        // 2P
        public const string P2 = "2P";
        // 3P
        public const string P3 = "3P";
        // 4P
        public const string P4 = "4P";

        // 1P+1d
        public const string P1D1 = "1P1d";
        // 2P+1d
        public const string P2D1 = "2P1d";
        // 2P+2d
        public const string P2D2 = "2P2d";
        // 3P+2d
        public const string P3D2 = "3P2d";
        // 3P+3d
        public const string P3D3 = "3P3d";
        // 4P+3d
        public const string P4D3 = "4P3d";
        // 4P+4d
        public const string P4D4 = "4P4d";
        // 4P+3d+Nr
        public const string P4D3Nr = "4P3d+Nr";
        // 4P+3d+Ns
        public const string P4D3Ns = "4P3d+Ns";

        public const string P1N = "1P+N";
        public const string P3N = "3P+N";

        /// <summary>
        /// An unlisted name throws KeyNotFoundException, and a null Name throws
        /// ArgumentNullException from the dictionary lookup.
        /// </summary>
        public string Value { get => GetValue(Name); }

        public static string GetValue(string polesName)
        {
            if (!Values.TryGetValue(polesName, out var poles))
                throw new KeyNotFoundException($"'{polesName}' not found in {nameof(Values)}");
            return poles;
        }
        
        public static bool ValidName(string name) => Values.ContainsKey(name);

        /// <summary>
        /// The existence check guarantees the search matches, so FirstOrDefault never falls back to
        /// a default key. For example, "4P3d" yields the integer of DevicePolesIndex.P3DN.
        /// </summary>
        public override int GetIndex()
        {
            if (!PolesIndexes.ContainsValue(Name))
                throw new Exception($"{nameof(PolesIndexes)} don't contains value '{Name}'");
            return PolesIndexes.FirstOrDefault(n => n.Value == Name).Key;
        }
        /// <summary>
        /// Inverse of GetIndex: an unknown index throws KeyNotFoundException instead of returning
        /// null.
        /// </summary>
        public static string GetName(int index)
        {
            if (!PolesIndexes.TryGetValue(index, out var result))
                throw new KeyNotFoundException($"Key '{index}' not found in {nameof(PolesIndexes)}");
            return result;
        }
        
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // Requires the exact same runtime type, so subclasses never compare equal to Poles.
            if (obj.GetType() != GetType()) return false;
            return Equals((Poles) obj);
        }

        /// <summary>
        /// Equality and GetHashCode both use Name, so two instances with equal names hash
        /// alike whatever their Ids.
        /// </summary>
        protected bool Equals(Poles other)
        {
            return string.Equals(Name, other.Name);
        }
        
        public override int GetHashCode()
        {
            // ReSharper disable NonReadonlyMemberInGetHashCode
            return Name != null ? Name.GetHashCode() : 0;
            // ReSharper restore NonReadonlyMemberInGetHashCode
        }

        /// <summary>
        /// Null or a non-Poles object sorts this instance after it. Either GetIndex call can throw,
        /// for example for "3P2d".
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj == null || !(obj is Poles other))
                return 1;

            int thisIndex = GetIndex();
            int otherIndex = other.GetIndex();

            if (thisIndex < otherIndex)
                return -1;
            else if (thisIndex > otherIndex)
                return 1;
            else
                return 0;
        }
    }
}
