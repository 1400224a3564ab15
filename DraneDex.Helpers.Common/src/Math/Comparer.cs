/*
 * Returns the largest or smallest of any number of doubles or ints through LINQ. An empty argument
 * list throws InvalidOperationException, and a null array throws ArgumentNullException.
 */
using System;
using System.Linq;

namespace DraneDex.Helpers.Common.Math
{
    public class Comparer
    {
        public static double Max(params double[] values)
        {
            return values.Max();
        }

        public static int Max(params int[] values)
        {
            return values.Max();
        }

        public static double Min(params double[] values)
        {
            return values.Min();
        }

        public static int Min(params int[] values)
        {
            return values.Min();
        }
    }
}
