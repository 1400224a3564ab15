/*
 * Stores integer components by name in its own copy of the given dictionary and treats absent
 * names as zero, so vectors with different key sets can be combined and compared. Add and Subtract
 * change this vector in place, while the angle and distance helpers work over the union of both
 * key sets.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace GeometryEngine.VectorEngine
{
    /// <summary>
    /// Integer vector over named components; a component that is not stored counts as zero.
    /// </summary>
    public class Vector : IVector
    {
        public Vector(IDictionary<string, int> components)
        {
            Components = new Dictionary<string, int>(components);
        }

        public Vector(IVector vector) : this(vector.Components)
        {
        }

        /// <summary>
        /// Counts stored names, including ones whose value has dropped to zero after Subtract.
        /// </summary>
        public int Dimension => Components.Count;

        public IDictionary<string, int> Components { get; }

        public int this[string componentId] => Components.TryGetValue(componentId, out var value) ? value : 0;

        public void Add(IVector vector)
        {
            foreach (var component in vector)
            {
                // Names found only in the other vector are added; for example, {a:1} plus {b:2}
                // becomes {a:1, b:2}.
                Components[component.Key] = this[component.Key] + component.Value;
            }
        }

        public void Subtract(IVector vector)
        {
            foreach (var component in vector)
            {
                Components[component.Key] = this[component.Key] - component.Value;
            }
        }

        /// <summary>
        /// True when the given vector lies on the line this vector spans (same direction).
        /// </summary>
        public bool IsSpan(IVector vector)
        {
            // Only the same direction passes: an opposite vector has cosine -1, and a zero vector
            // gets cosine 0.
            return VectorHelper.ApproximateEquals(CosTheta(vector), 1);
        }

        public double CosTheta(IVector vector)
        {
            var keys = Components.Keys.Union(vector.Components.Keys).ToList();
            // Only names present in both vectors add to the dot product; for example, {x:3, y:4}
            // against {x:6} gives 18.
            var dot = keys.Sum(key => (double)this[key] * vector[key]);
            var norms = Norm(this) * Norm(vector);

            // A zero norm on either side gives 0 instead of a division by zero.
            return VectorHelper.ApproximateEquals(norms, 0) ? 0 : dot / norms;
        }

        /// <summary>
        /// The vector with the greatest cosine to this one; among equal cosines the one nearest by
        /// distance. Null for an empty set.
        /// </summary>
        public IVector FindClosestVector(IEnumerable<IVector> vectors)
        {
            IVector closest = null;
            var closestCos = double.MinValue;
            var closestDistance = double.MaxValue;

            foreach (var vector in vectors)
            {
                var cos = CosTheta(vector);
                var distance = Distance(vector);
                // Cosines within tolerance count as a tie, and then the smaller distance wins; an
                // exact distance tie keeps the earlier vector.
                var isCloser = VectorHelper.ApproximateEquals(cos, closestCos) ? distance < closestDistance : cos > closestCos;
                if (!isCloser)
                {
                    continue;
                }

                closest = vector;
                closestCos = cos;
                closestDistance = distance;
            }

            return closest;
        }

        public bool IsZeroOrNegative()
        {
            // An empty vector also counts, because All is true when there are no values.
            return Components.Values.All(value => value <= 0);
        }

        public IVector GetPositiveVector()
        {
            return new Vector(Components.Where(n => n.Value > 0).ToDictionary(n => n.Key, n => n.Value));
        }

        public IEnumerator<KeyValuePair<string, int>> GetEnumerator()
        {
            return Components.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        private double Distance(IVector vector)
        {
            var keys = Components.Keys.Union(vector.Components.Keys);
            return Math.Sqrt(keys.Sum(key => Math.Pow(this[key] - vector[key], VectorHelper.SquarePower)));
        }

        private static double Norm(IVector vector)
        {
            return Math.Sqrt(vector.Components.Values.Sum(value => Math.Pow(value, VectorHelper.SquarePower)));
        }
    }
}
