/*
 * Chooses items whose values add up to at least a target amount, with repeats allowed. It does
 * this either greedily, one FindClosestValue pick at a time, or by an exhaustive recursion that
 * keeps the shortest list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GeometryEngine.ScalarEngine
{
    public static class ScalarOperations
    {
        public const int InitialAmount = 999;

        /// <summary>
        /// Returns the smallest value not below number, or the maximum when number exceeds every
        /// value. For row {1,5,10}, 7 gives 10 and 12 gives 10. An empty row makes Max throw.
        /// </summary>
        public static int FindClosestValue(int number, IEnumerable<int> row)
        {
            var listRow = row.ToList();
            var maxValue = listRow.Max();

            return number > maxValue ? maxValue : listRow.Where(x => x >= number).Min();
        }

        public static IEnumerable<ISetItem> FindMinimalSetGreedily(int amount, IEnumerable<ISetItem> baseSet)
        {
            var amountToSolve = amount;
            var result = new List<ISetItem>();

            if (baseSet == null)
            {
                return result;
            }

            var set = baseSet.ToList();

            if (!set.Any())
            {
                return result;
            }

            // A pick can exceed the remainder, so the loop ends once the remainder is zero or
            // negative. For 12 over {1,5,10} it takes 10, then 5 for the remaining 2. When several
            // items share a value, the first one is taken.
            while (amountToSolve > 0)
            {
                var subResult = FindClosestValue(amountToSolve, set.Select(x => x.Value));
                result.Add(set.FirstOrDefault(x => x.Value == subResult));

                amountToSolve -= subResult;
            }

            return result;
        }

        public static IEnumerable<ISetItem> FindMinimalSetDynamic(int amount, IEnumerable<ISetItem> baseSet)
        {
            if (amount > InitialAmount)
            {
                throw new ArgumentException("The required amount is too much");
            }

            if (amount <= 0)
            {
                return new List<ISetItem>();
            }

            var listBaseSet = baseSet.ToList();
            List<ISetItem> minimalSet = null;
            foreach (var item in listBaseSet)
            {
                // A remainder at or below zero returns an empty list, so a single overshooting
                // item counts as a complete answer. The strict < keeps the earliest item when
                // counts tie, and an empty set leaves the result null.
                var subResult = FindMinimalSetDynamic(amount - item.Value, listBaseSet).ToList();
                if (subResult.Count + 1 < (minimalSet?.Count ?? int.MaxValue))
                {
                    subResult.Add(item);
                    minimalSet = subResult.ToList();
                }
            }

            return minimalSet;
        }
    }
}
