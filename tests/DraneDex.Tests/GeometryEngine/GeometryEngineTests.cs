/*
 * Checks two solvers on small inputs: scalar ones that pick items whose Values reach an amount
 * with as few items as possible, and a vector one that splits a source vector into parts taken
 * from a set. Only the Items array is shared between tests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GeometryEngine.ScalarEngine;
using GeometryEngine.VectorEngine;
using NUnit.Framework;

namespace DraneDex.Tests.GeometryEngine
{
    [TestFixture]
    public class GeometryEngineTests
    {
        private class Item : ISetItem
        {
            public int Value { get; set; }

            public object Tag { get; set; }
        }

        private static readonly ISetItem[] Items = { new Item { Value = 5 }, new Item { Value = 3 }, new Item { Value = 2 } };

        [Test]
        public void MinimalSetsReachTheAmount()
        {
            // The greedy pass for 7 over 5, 3, 2 takes 5, then 2, reaching exactly 7.
            Assert.That(ScalarOperations.FindMinimalSetGreedily(7, Items).Select(n => n.Value), Is.EqualTo(new[] { 5, 2 }));
            var dynamicSet = ScalarOperations.FindMinimalSetDynamic(6, Items).ToList();
            // No single item reaches 6, since the largest is 5, so two items are minimal; 5+3 and
            // 5+2 both qualify, so only the count and the sum are checked.
            Assert.That(dynamicSet, Has.Count.EqualTo(2));
            Assert.That(dynamicSet.Sum(n => n.Value), Is.GreaterThanOrEqualTo(6));
            // Any amount above InitialAmount must raise ArgumentException.
            Assert.Throws<ArgumentException>(() => ScalarOperations.FindMinimalSetDynamic(ScalarOperations.InitialAmount + 1, Items));
        }

        [Test]
        public void DecomposedVectorSumsToSourceWhichStaysUnchanged()
        {
            var source = new Vector(new Dictionary<string, int> { { "a", 3 }, { "b", 1 } });
            var set = new IVector[]
            {
                new Vector(new Dictionary<string, int> { { "a", 1 } }),
                new Vector(new Dictionary<string, int> { { "a", 2 } }),
                new Vector(new Dictionary<string, int> { { "b", 1 } })
            };

            var parts = VectorLogic.DecomposeVector(source, set).ToList();

            var sum = new Vector(new Dictionary<string, int>());
            parts.ForEach(sum.Add);
            Assert.That(parts, Has.Count.EqualTo(3));
            Assert.That(sum["a"], Is.EqualTo(3));
            Assert.That(sum["b"], Is.EqualTo(1));
            // The source must keep its own values after decomposition.
            Assert.That(source["a"], Is.EqualTo(3));
        }
    }
}
