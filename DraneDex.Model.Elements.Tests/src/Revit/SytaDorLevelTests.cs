/*
 * Tests SytaDorLevel.Equals. Levels with different ids are equal when their elevations are close:
 * in these cases 0 against 0.1 is equal, but 0 against 1 is not. Two levels with the same id and
 * elevation are equal. The same id with different elevations makes Equals throw instead of
 * returning false.
 */
using NUnit.Framework;
using System;
using DraneDex.Model.Elements.Revit;

namespace DraneDex.Model.Elements.Tests.Revit
{
    [TestFixture]
    public class SytaDorLevelTests
    {
        /// <summary>
        /// The cases place the equality tolerance somewhere above 0.1 and at or below 1 elevation
        /// unit.
        /// </summary>
        [Test]
        [TestCase(0, 1000, false)]
        [TestCase(0, 1, false)]
        [TestCase(0, 0.1, true)]
        [TestCase(0, 0, true)]
        public void SameElevationEqualTest(double elevation1, double elevation2, bool expectedResult)
        {
            SytaDorLevel level1 = new SytaDorLevel(id: 0, elevation: elevation1);
            SytaDorLevel level2 = new SytaDorLevel(id: 1, elevation: elevation2);

            bool result = level1.Equals(level2);
            Assert.AreEqual(expectedResult, result);
        }

        [Test]
        public void SameLevelsEqualTest()
        {
            SytaDorLevel level1 = new SytaDorLevel(id: 0, elevation: 1000);
            SytaDorLevel level2 = new SytaDorLevel(id: 0, elevation: 1000);

            bool result = level1.Equals(level2);

            Assert.IsTrue(result);
        }


        [Test]
        public void SamIdsNotSameElevationsEqualTest()
        {
            SytaDorLevel level1 = new SytaDorLevel(id: 0, elevation: 1000);
            SytaDorLevel level2 = new SytaDorLevel(id: 0, elevation: 2000);

            // NUnit's Assert.Throws<Exception> requires the thrown exception to be exactly
            // System.Exception; a derived type such as InvalidOperationException would fail the
            // test.
            Assert.Throws<Exception>(() =>
            {
                bool result = level1.Equals(level2);
            });
        }
    }
}
