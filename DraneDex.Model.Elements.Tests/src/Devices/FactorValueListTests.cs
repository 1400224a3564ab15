/*
 * An NUnit check that a FactorValueList whose RatedValue is set before its Factors gives the rated
 * value times each factor, so 100 with 1, 2 and 5 gives 100, 200 and 500.
 */
using System.Collections.Generic;
using DraneDex.Model.Elements.Devices;
using NUnit.Framework;

namespace DraneDex.Model.Elements.Tests.Devices
{
    [TestFixture]
    public class FactorValueListTests
    {
        [Test]
        public void RatedValueSetBeforeTheFactorsGivesTheValues()
        {
            var factorValueList = new FactorValueList { RatedValue = 100, Factors = new List<double> { 1, 2, 5 } };

            Assert.That(factorValueList.Values, Is.EqualTo(new[] { 100d, 200d, 500d }));
        }
    }
}
