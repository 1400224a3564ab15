using System.Collections.Generic;

namespace DraneDex.Helpers.Common.Comparer
{
    /// <summary>Equality of any two objects by their own Equals (null equals null).</summary>
    public class ObjectComparer : IEqualityComparer<object>
    {
        public new bool Equals(object x, object y) => object.Equals(x, y);

        public int GetHashCode(object obj) => obj?.GetHashCode() ?? 0;
    }
}
