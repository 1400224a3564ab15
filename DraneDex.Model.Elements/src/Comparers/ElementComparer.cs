/*
 * Two equality comparers treat elements as equal when their Id values match, so sets, dictionaries
 * and LINQ Distinct or Union dedupe by Id rather than by reference. The generic form does the same
 * for any element subtype.
 */
using System.Collections.Generic;
using DraneDex.Model.Interfaces.Common;

namespace DraneDex.Model.Elements.Comparers
{
    public class ElementComparer : IEqualityComparer<IElement>
    {
        public bool Equals(IElement x, IElement y)
        {
            if (ReferenceEquals(x, y)) return true;
            if (ReferenceEquals(x, null) || ReferenceEquals(y, null)) return false;

            return x.Id == y.Id;
        }

        public int GetHashCode(IElement element)
        {
            // The Id is used directly as the hash, so equal Ids always give equal hashes, as
            // Equals requires.
            return element.Id;
        }
    }

    public class ElementComparer<T> : IEqualityComparer<T> where T : IElement
    {
        public bool Equals(T x, T y)
        {
            if (ReferenceEquals(x, y)) return true;
            if (ReferenceEquals(x, null) || ReferenceEquals(y, null)) return false;

            return x.Id == y.Id;

        }

        public int GetHashCode(T element)
        {
            return element.Id;
        }
    }
}
