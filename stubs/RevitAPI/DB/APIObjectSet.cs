// Stand-in for Revit's API: the common shape of Revit's untyped sets (CategorySet, ParameterSet, ElectricalSystemSet …): Insert, Contains, Size, enumeration.
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public abstract class APIObjectSet<T> : IEnumerable
    {
        private readonly List<T> _items = new List<T>();

        public int Size => _items.Count;

        public bool IsEmpty => _items.Count == 0;

        public bool Insert(T item)
        {
            if (_items.Contains(item)) return false;
            _items.Add(item);
            return true;
        }

        public bool Contains(T item) => _items.Contains(item);

        public void Clear() => _items.Clear();

        public IEnumerator GetEnumerator() => _items.GetEnumerator();
    }
}
