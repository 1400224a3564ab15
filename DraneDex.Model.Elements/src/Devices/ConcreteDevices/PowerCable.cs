/*
 * A power cable with per-unit resistances and reactances and a permissible current. Unless that
 * current is set to a positive value, it is looked up by core count and cross-section in three
 * static tables.
 */
namespace DraneDex.Model.Elements.Devices.ConcreteDevices
{
    using System.Collections.Generic;
    using System.Globalization;

    using DraneDex.Helpers.Common.Math;
    using Interfaces.Devices;

    public class PowerCable : AbstractCable, IPowerCable
    {
        private double _currentPermissible;

        /// <summary>
        /// Maps core cross-section to permissible current for single-core cables;
        /// GetCurrentPermissiblePue uses the second table for 2 or 3 cores and the third table for
        /// every other core count.
        /// </summary>
        private static readonly IDictionary<double, double> CurrentsPueOneCores =
            new Dictionary<double, double>
            {
                [1.5] = 23,
                [2.5] = 30,
                [4.0] = 41,
                [6.0] = 50,
                [10.0] = 80,
                [16.0] = 100,
                [25.0] = 140,
                [35.0] = 170,
                [50.0] = 215,
                [70.0] = 270,
                [95.0] = 325,
                [120.0] = 385,
                [150.0] = 440,
                [185.0] = 510,
                [240.0] = 605
            };

        private static readonly IDictionary<double, double> CurrentsPueTwoCores =
            new Dictionary<double, double>
            {
                [1.5] = 19,
                [2.5] = 27,
                [4.0] = 38,
                [6.0] = 50,
                [10.0] = 70,
                [16.0] = 90,
                [25.0] = 115,
                [35.0] = 140,
                [50.0] = 175,
                [70.0] = 215,
                [95.0] = 260,
                [120.0] = 300,
                [150.0] = 350,
                [185.0] = 405,
                [240.0] = 500
            };

        private static readonly IDictionary<double, double> CurrentsPueThreeCores =
            new Dictionary<double, double>
            {
                [1.5] = 19,
                [2.5] = 25,
                [4.0] = 35,
                [6.0] = 42,
                [10.0] = 55,
                [16.0] = 75,
                [25.0] = 95,
                [35.0] = 120,
                [50.0] = 145,
                [70.0] = 180,
                [95.0] = 220,
                [120.0] = 260,
                [150.0] = 305,
                [185.0] = 350,
                [240.0] = 450
            };

        public override int Cores { get; set; }

        public override double SectionCore { get; set; }

        public override double Diameter { get; set; }

        public double R1 { get; set; }

        public double X1 { get; set; }

        public double R0 { get; set; }

        public double X0 { get; set; }

        /// <summary>
        /// A positive stored value is returned directly. Otherwise the table value is computed and
        /// stored, so a lookup that finds nothing (0) is repeated on each read.
        /// </summary>
        public double CurrentPermissible
        {
            get => _currentPermissible > 0
                ? _currentPermissible
                : _currentPermissible = GetCurrentPermissiblePue();
            set => _currentPermissible = value;
        }

        /// <summary>
        /// R1 is scaled by 1000, rounded to 3 places and formatted with the invariant culture, so
        /// the decimal separator is always a dot.
        /// </summary>
        public string ResistivityAsString => Rounding.Round(R1 * 1000, 3).ToString(CultureInfo.InvariantCulture);

        public override string ModelAsString => $"{Product.ProductModel.Name} {Cores}×{SectionCore}";

        /// <summary>
        /// Derives all four values from the material and cross-section. Example: resistivity 0.0175
        /// and section 2.5 give R1 0.007 and R0 0.028; X1 is a fixed constant and X0 is four times
        /// it.
        /// </summary>
        public void SetResistivityByMaterial()
        {
            R1 = Material.Resistivity / SectionCore;
            R0 = 4.0 * R1;
            X1 = 0.00008;
            X0 = 4.0 * X1;
        }

        public bool Armored { get; set; }

        public double GetCurrentPermissiblePue()
        {
            // Keys must match SectionCore exactly as doubles. Example: 3 cores at 2.5 give 27, 1
            // core gives 30, and 5 cores give 25.
            if (Cores == 1)
            {
                if (CurrentsPueOneCores.ContainsKey(SectionCore))
                    return CurrentsPueOneCores[SectionCore];
            }
            else if (Cores > 1 && Cores < 4)
            {
                if (CurrentsPueTwoCores.ContainsKey(SectionCore))
                    return CurrentsPueTwoCores[SectionCore];
            }
            else
            {
                // Covers 4 or more cores, and also 0 or negative core counts.
                if (CurrentsPueThreeCores.ContainsKey(SectionCore))
                    return CurrentsPueThreeCores[SectionCore];
            }

            // Returns 0 when the cross-section is not a table key, which leaves CurrentPermissible
            // uncached.
            return 0;
        }
    }
}
