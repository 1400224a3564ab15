/*
 * Defines an integer vector keyed by string component ids and enumerable as key-value pairs. It
 * offers in-place addition and subtraction, angle cosine, closest-vector lookup and positivity
 * checks.
 */
using System.Collections.Generic;

namespace GeometryEngine.VectorEngine
{
    public interface IVector : IEnumerable<KeyValuePair<string, int>>
    {
        int Dimension { get; }

        IDictionary<string, int> Components { get; }

        void Add(IVector vector);

        void Subtract(IVector vector);

        bool IsSpan(IVector vector);

        double CosTheta(IVector vector);

        IVector FindClosestVector(IEnumerable<IVector> vectors);

        bool IsZeroOrNegative();

        IVector GetPositiveVector();

        int this[string componentId] { get; }
    }
}
