/*
 * Breaks a vector into a list drawn from a candidate set by repeatedly subtracting the candidate
 * closest to the remainder's positive part.
 */
using System.Collections.Generic;
using System.Linq;

namespace GeometryEngine.VectorEngine
{
    public static class VectorLogic
    {
        public static IEnumerable<IVector> DecomposeVector(IVector source, IEnumerable<IVector> sourceSet)
        {
            var vector = new Vector(source);

            var result = new List<IVector>();
            var set = sourceSet.ToList();

            // Candidates can be picked repeatedly, since the whole set is offered on every pass.
            while (!vector.IsZeroOrNegative())
            {
                var closestVector = vector.GetPositiveVector().FindClosestVector(set);
                result.Add(closestVector);

                vector.Subtract(closestVector);
            }

            return result;
        }
    }
}
