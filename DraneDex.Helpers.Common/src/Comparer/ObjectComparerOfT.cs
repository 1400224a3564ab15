using System.Collections.Generic;

namespace DraneDex.Helpers.Common.Comparer
{
    /// <summary>Equality of two <typeparamref name="T"/> by their own Equals (null equals null).</summary>
    public class ObjectComparer<T> : IEqualityComparer<T>
    {
        public bool Equals(T x, T y) => object.Equals(x, y);

        public int GetHashCode(T obj) => obj?.GetHashCode() ?? 0;
    }
}
