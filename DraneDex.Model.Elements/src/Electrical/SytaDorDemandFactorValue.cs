/*
 * Holds one band of a demand factor table as three doubles. Each setter raises a change notice
 * only when the new value differs from the stored one, and Clone copies the band into a new
 * instance with the same numbers.
 */
using DraneDex.Helpers.Common;
using DraneDex.Model.Interfaces.Electrical;

namespace DraneDex.Model.Elements.Electrical
{
    /// <summary>
    /// One band of a demand factor table: Factor applies above MinRange up to MaxRange (a count or
    /// a load, as the demand factor's options say).
    /// </summary>
    public class SytaDorDemandFactorValue : NotifyPropertyChanged, IDemandFactorValue
    {
        private double _factor;
        private double _minRange;
        private double _maxRange;

        public SytaDorDemandFactorValue(double factor, double minRange, double maxRange)
        {
            _factor = factor;
            _minRange = minRange;
            _maxRange = maxRange;
        }

        public double Factor
        {
            get => _factor;
            set
            {
                // double.Equals treats NaN as equal to NaN, so writing NaN over NaN stays silent,
                // as does writing the same number again.
                if (value.Equals(_factor)) return;
                _factor = value;
                OnPropertyChanged(nameof(Factor));
            }
        }

        public double MinRange
        {
            get => _minRange;
            set
            {
                if (value.Equals(_minRange)) return;
                _minRange = value;
                OnPropertyChanged(nameof(MinRange));
            }
        }

        public double MaxRange
        {
            get => _maxRange;
            set
            {
                if (value.Equals(_maxRange)) return;
                _maxRange = value;
                OnPropertyChanged(nameof(MaxRange));
            }
        }

        /// <summary>
        /// Clone builds a fresh object from the current values, so later edits to either copy do
        /// not touch the other.
        /// </summary>
        public object Clone() => new SytaDorDemandFactorValue(Factor, MinRange, MaxRange);
    }
}
