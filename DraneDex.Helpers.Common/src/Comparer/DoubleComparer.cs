using System.Collections.Generic;

namespace DraneDex.Helpers.Common.Comparer
{
    /// <summary>Two doubles are equal when they differ by less than the tolerance.</summary>
    public class DoubleComparer : IEqualityComparer<double>
    {
        private readonly double _tolerance;

        public DoubleComparer(double tolerance) => _tolerance = tolerance;

        public bool Equals(double x, double y) => System.Math.Abs(x - y) < _tolerance;

        /// <summary>Values within the tolerance must share a hash, so all do.</summary>
        public int GetHashCode(double obj) => 0;
    }
}
