/*
 * Rounds a double to a count of significant digits. It scales the value by powers of ten until one
 * digit stands before the point, rounds it, and scales it back.
 */
using System;

namespace DraneDex.Helpers.Common.Math
{
    public static class Rounding
    {
        private const double DefaultTolerance = 1e-6;
        private const uint DefaultDecimals = 2;

        public static double Round(this double value, int significantDigits, int? digits = null)
        {
            var valueAbs = System.Math.Abs(value);
            // Values near 0 or ±1, and digit counts outside 1–16, are returned unchanged.
            if (System.Math.Abs(value) < DefaultTolerance || System.Math.Abs(valueAbs - 1) < DefaultTolerance || significantDigits < 1 || significantDigits > 16)
                return value;

            var result = value;
            var k = 1d;
            if (valueAbs < 1)
            {
                // Example: 0.012345 with 3 digits is scaled to 1.2345 with k=100, rounded to 1.23,
                // and returned as 0.0123.
                while (System.Math.Abs(value) < 1)
                {
                    value *= 10;
                    k *= 10;
                }

                result = System.Math.Round(value, significantDigits - 1) / k;
            }

            if (valueAbs > 1 && !double.IsInfinity(valueAbs))
            {
                // Example: 1234.5 with 2 digits is scaled to 1.2345 with k=1000, rounded to 1.2,
                // and returned as 1200.
                while (System.Math.Abs(value) > 10)
                {
                    value /= 10;
                    k *= 10;
                }

                result = System.Math.Round(value, significantDigits - 1) * k;
            }

            if (digits != null)
                result = System.Math.Round(result, digits.Value);

            return result;
        }

        /// <summary>
        /// Rounds to a number of decimals (2 by default). The count is unsigned so that
        /// Round(value, n) keeps meaning significant digits.
        /// </summary>
        public static double Round(this double value, uint decimals = DefaultDecimals)
        {
            return System.Math.Round(value, (int)decimals);
        }
    }
}
