/*
 * Holds shared numeric constants and a tolerance comparison. The float overload subtracts in float
 * precision, then compares against the double Epsilon of 1e-8.
 */
using System;

namespace GeometryEngine.VectorEngine
{
    public static class VectorHelper
    {
        public const int DeltaMaxValue = 100;
        public const int SquarePower = 2;
        public const double Epsilon = 1e-8;

        public static bool ApproximateEquals(double a, double b)
        {
            return Math.Abs(a - b) < Epsilon;
        }

        public static bool ApproximateEquals(float a, float b)
        {
            return Math.Abs(a - b) < Epsilon;
        }
    }
}
