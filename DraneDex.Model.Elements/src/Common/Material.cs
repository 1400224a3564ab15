/*
 * Describes a conductor material by short name and looks up its localized name, density and
 * resistivity in three static dictionaries keyed by the same names. Each lookup reads ShortName at
 * call time and throws KeyNotFoundException for an unknown name. GetIndex gives the name's
 * one-based position among the known keys.
 */
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using DraneDex.Model.Elements.Devices;
using DraneDex.Model.Interfaces.Common;
#nullable enable

namespace DraneDex.Model.Elements.Common
{
    public class Material : AbstractProperty, IMaterial
    {
        /// <summary>
        /// These keys are matched case-sensitively by the default string comparer, so "al" is not a
        /// valid name.
        /// </summary>
        public const string Al = "Al";
        public const string Cu = "Cu";
        public const int AlDensity = 2_700;
        public const int CuDensity = 8_960;
        public const double AlResistivity = 0.0282;
        public const double CuResistivity = 0.0168;

        #region Static members

        /// <summary>
        /// Built once at type initialization, so names use the UI culture current at that moment;
        /// later culture changes don't alter Name.
        /// </summary>
        private static readonly Dictionary<string, string> MaterialNames = new()
        {
            [Al] = new ResourceManager(typeof(Material)).GetString(Al),
            [Cu] = new ResourceManager(typeof(Material)).GetString(Cu),
        };

        private static readonly Dictionary<string, int> Densities = new()
        {
            [Al] = AlDensity,   // @20 °C  [kg/m3]
            [Cu] = CuDensity,   // @20 °C  [kg/m3]
        };

        private static readonly Dictionary<string, double> Resistivities = new()
        {
            [Al] = AlResistivity, // @20 °C  [ohm * mm2 / m] 
            [Cu] = CuResistivity, // @20 °C  [ohm * mm2 / m]
        };

        #endregion

        #region Construction

        public Material() { }

        public Material(string shortName) => ShortName = shortName;

        #endregion

        #region Public Properties

        /// <inheritdoc />
        public string ShortName { get; set; } = null!;
        /// <summary>
        /// With the parameterless constructor ShortName stays null, and TryGetValue on a null key
        /// throws ArgumentNullException instead of KeyNotFoundException.
        /// </summary>
        public int Density => Densities.TryGetValue(ShortName, out var value) ? value : throw new KeyNotFoundException($"'{ShortName}' not found in {nameof(Densities)}");
        public double Resistivity => Resistivities.TryGetValue(ShortName, out var value) ? value : throw new KeyNotFoundException($"'{ShortName}' not found in {nameof(Resistivities)}");
        public string Name => MaterialNames.TryGetValue(ShortName, out var value) ? value : throw new KeyNotFoundException($"'{ShortName}' not found in {nameof(MaterialNames)}");

        public static bool ValidName(string name) => MaterialNames.ContainsKey(name);

        public override int GetIndex()
        {
            // The null check comes first so that a null name reports KeyNotFoundException rather
            // than ArgumentNullException from ContainsKey.
            if (ShortName == null || !MaterialNames.ContainsKey(ShortName)) 
                throw new KeyNotFoundException($"Key '{ShortName}' not found in {nameof(MaterialNames)}");
            // Adds one to the zero-based position, so the first key yields 1 and a valid name
            // never yields 0.
            return MaterialNames.Keys.ToList().IndexOf(ShortName) + 1;
        }

        #endregion
    }
}
