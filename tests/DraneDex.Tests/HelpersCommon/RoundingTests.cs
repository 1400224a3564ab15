using DraneDex.Helpers.Common.Math;
using NUnit.Framework;

namespace DraneDex.Tests.HelpersCommon
{
    [TestFixture]
    public class RoundingTests
    {
        [TestCase(1234.5, 2, 1200)]
        [TestCase(-1234.5, 3, -1230)]
        [TestCase(0.012345, 3, 0.0123)]
        [TestCase(-0.012345, 2, -0.012)]
        [TestCase(1.0000001, 3, 1.0000001)]
        [TestCase(5.5, 0, 5.5)]
        public void RoundKeepsSignificantDigits(double value, int significantDigits, double expected)
        {
            Assert.That(value.Round(significantDigits), Is.EqualTo(expected).Within(1e-12));
        }

        [Test]
        public void RoundAppliesDecimalsAfterSignificantDigits()
        {
            Assert.That(Rounding.Round(0.0123456, 3, 3), Is.EqualTo(0.012).Within(1e-12));
            Assert.That(Rounding.Round(12345.678, 3, 3), Is.EqualTo(12300).Within(1e-9));
        }

        [Test]
        public void UnitConversionsUseFeetFactorsAndRoundTrip()
        {
            Assert.That(304.8.MillimetersToFeet(), Is.EqualTo(1).Within(1e-12));
            Assert.That(2.0.FeetToMillimeters(), Is.EqualTo(609.6).Within(1e-9));
            Assert.That(0.3048.MetersToFeet(), Is.EqualTo(1).Within(1e-12));
            Assert.That(10.0.FeetToMeters(), Is.EqualTo(3.048).Within(1e-12));
            Assert.That(1234.5.MillimetersToFeet().FeetToMillimeters(), Is.EqualTo(1234.5).Within(1e-9));
            Assert.That(1.0.FeetToMillimeters(true), Is.EqualTo(305));
            Assert.That(1000.0.MillimetersToFeet(3), Is.EqualTo(3.28).Within(1e-12));
        }
    }
}
