/*
 * Checks the Round extension, which keeps a number of significant digits and can then also cut to
 * a number of decimals.
 */
using DraneDex.Helpers.Common.Math;
using NUnit.Framework;

namespace DraneDex.Tests.HelpersCommon
{
    [TestFixture]
    public class RoundingTests
    {
        /// <summary>
        /// For example, 1234.5 with 2 significant digits keeps "12" and gives 1200.
        /// </summary>
        [TestCase(1234.5, 2, 1200)]
        [TestCase(12345678901, 3, 12300000000)]
        [TestCase(0.012345, 3, 0.0123)]
        [TestCase(1.0000001, 3, 1.0000001)]
        [TestCase(5.5, 0, 5.5)]
        public void RoundKeepsSignificantDigits(double value, int significantDigits, double expected)
        {
            Assert.That(value.Round(significantDigits), Is.EqualTo(expected).Within(1e-12));
        }

        [Test]
        public void RoundAppliesDecimalsAfterSignificantDigits()
        {
            // 0.0123456 becomes 0.0123 at 3 significant digits, then 0.012 at 3 decimals;
            // 12345.678 becomes 12300, which 3 decimals leave as is.
            Assert.That(Rounding.Round(0.0123456, 3, 3), Is.EqualTo(0.012).Within(1e-12));
            Assert.That(Rounding.Round(12345.678, 3, 3), Is.EqualTo(12300).Within(1e-9));
        }
    }
}
