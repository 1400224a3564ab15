/*
 * Checks the natural ordering of StringWithNumbersComparer: case is ignored, digit runs compare by
 * numeric value even past the long range, and equal values put longer zero padding first unless
 * the constructor gets false.
 */
using System.Linq;
using DraneDex.Helpers.Common.Comparer;
using NUnit.Framework;

namespace DraneDex.Tests.HelpersCommon
{
    [TestFixture]
    public class StringWithNumbersComparerTests
    {
        [Test]
        public void NamesWithNumbersSortNaturallyIgnoringCase()
        {
            var names = new object[] { "Panel 10", "panel 2", null, "Panel 2a", "", "Panel", "Panel 1", "-Panel" };

            var sorted = names.OrderBy(n => n, new StringWithNumbersComparer()).ToArray();

            // null sorts before "", which sorts before "-Panel"; numbers then order "Panel 1",
            // "panel 2", "Panel 2a", "Panel 10".
            Assert.That(sorted, Is.EqualTo(new object[] { null, "", "-Panel", "Panel", "Panel 1", "panel 2", "Panel 2a", "Panel 10" }));
        }

        [Test]
        public void NumbersCompareByValueWithoutOverflowAndZeroPaddedFirst()
        {
            var comparer = new StringWithNumbersComparer();

            // Twenty nines against 10^20 exceeds long, yet still compares as smaller.
            Assert.That(comparer.Compare("QF99999999999999999999", "QF100000000000000000000"), Is.LessThan(0));
            Assert.That(new[] { "7", "07", "007", "3" }.OrderBy(n => n, comparer), Is.EqualTo(new[] { "007", "07", "3", "7" }));
            Assert.That(new[] { "7", "007", "3" }.OrderBy(n => n, new StringWithNumbersComparer(false)), Is.EqualTo(new[] { "3", "007", "7" }));
        }
    }
}
