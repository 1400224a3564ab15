/*
 * Computes a demand factor for a list of electrical elements from a table of range bands.
 * CalculateOptions chooses whether the input is the element count or the summed element apparent
 * load. It also chooses between the factor of the band containing the input and a weighted average
 * over the portions of the input inside each band. Any other option returns the lowest band's
 * factor as a constant.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using DraneDex.Model.Elements.Common;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Electrical.Enums;

namespace DraneDex.Model.Elements.Electrical
{
    /// <summary>
    /// Demand factor of a load classification: a constant, or a table by the number of elements
    /// or by their summed apparent load, either as the factor of the matching band or weighted
    /// over the portions falling into each band.
    /// </summary>
    public class SytaDorDemandFactor : Element, IDemandFactor
    {
        private DemandFactorOptions _calculateOptions;
        private double _additionalLoad;

        public SytaDorDemandFactor(int id, string name, DemandFactorOptions calculateOptions, List<IDemandFactorValue> values)
            : base(id, name)
        {
            _calculateOptions = calculateOptions;
            // A null list is replaced by one default value, so Values is not empty right after
            // construction.
            Values = new ObservableCollection<IDemandFactorValue>(values ?? new List<IDemandFactorValue> { ElectricalElementCreator.CreateDemandFactorValue() });
        }

        public DemandFactorOptions CalculateOptions
        {
            get => _calculateOptions;
            set
            {
                if (value == _calculateOptions) return;
                _calculateOptions = value;
                OnPropertyChanged(nameof(CalculateOptions));
            }
        }

        public ObservableCollection<IDemandFactorValue> Values { get; }

        public double AdditionalLoad
        {
            get => _additionalLoad;
            set
            {
                if (value.Equals(_additionalLoad)) return;
                _additionalLoad = value;
                OnPropertyChanged(nameof(AdditionalLoad));
            }
        }

        /// <summary>
        /// Example for a load table 0..500 → 1, 500..1000 → 0.9 and 800 VA of elements: the band
        /// gives 0.9; per portion gives (500·1 + 300·0.9) / 800 = 0.9625.
        /// </summary>
        public double GetValue(List<IElectricalElement> elements)
        {
            // A sorted copy is made on every call, so the helpers can rely on ascending MinRange
            // and on values[0] being the lowest band.
            var values = Values.OrderBy(n => n.MinRange).ToList();
            // With no bands there is nothing to scale by, so the factor is 1.
            if (!values.Any())
                return 1;

            switch (CalculateOptions)
            {
                case DemandFactorOptions.QuantityTable:
                    return GetBandFactor(values, elements.Count);
                case DemandFactorOptions.LoadTable:
                    return GetBandFactor(values, GetLoad(elements));
                case DemandFactorOptions.QuantityTablePerPortion:
                    return GetPortionFactor(values, elements.Count);
                case DemandFactorOptions.LoadTablePerPortion:
                    return GetPortionFactor(values, GetLoad(elements));
                default:
                    return values[0].Factor;
            }
        }

        /// <summary>
        /// An element with no PowerElectrical adds 0 VA.
        /// </summary>
        private static double GetLoad(IEnumerable<IElectricalElement> elements) => elements.Sum(n => n.PowerElectrical?.ElementApparentLoad ?? 0);

        private static double GetBandFactor(List<IDemandFactorValue> values, double value)
        {
            if (value <= 0)
                return values[0].Factor;
            // Bands are open at MinRange and closed at MaxRange: with bands 0..500 and 500..1000,
            // a load of exactly 500 takes the first band. A value no band contains, such as 1200
            // there, gets the last band's factor.
            var band = values.FirstOrDefault(n => value > n.MinRange && value <= n.MaxRange);
            return (band ?? values.Last()).Factor;
        }

        private static double GetPortionFactor(List<IDemandFactorValue> values, double value)
        {
            // Returns before the division below, which would divide by zero for a count or load of
            // 0.
            if (value <= 0)
                return values[0].Factor;

            var weighted = 0d;
            foreach (var band in values)
            {
                // A band lying above the value gives a negative portion and is skipped; a band
                // wholly below the value adds its full width.
                var portion = Math.Min(value, band.MaxRange) - band.MinRange;
                if (portion > 0)
                    weighted += portion * band.Factor;
            }

            // A value above the last band keeps that band's factor for the rest.
            var last = values.Last();
            if (value > last.MaxRange)
                weighted += (value - last.MaxRange) * last.Factor;

            // Example with the bands above and 1200 VA: 500·1 + 500·0.9 + 200·0.9 = 1130, and 1130
            // / 1200 ≈ 0.9417.
            return weighted / value;
        }

        public object Clone() => Clone(Id);

        /// <summary>
        /// The copy gets its own list of cloned values and carries over AdditionalLoad; Clone()
        /// without an argument keeps the same id.
        /// </summary>
        public object Clone(int validId) =>
            new SytaDorDemandFactor(validId, Name, CalculateOptions, Values.Select(n => (IDemandFactorValue)n.Clone()).ToList()) { AdditionalLoad = AdditionalLoad };
    }
}
