// Stand-in for Revit's API: DefinitionBindingMapIterator over a BindingMap.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public class DefinitionBindingMapIterator
    {
        private IEnumerator<KeyValuePair<Definition, ElementBinding>> _enumerator;

        internal DefinitionBindingMapIterator(IEnumerator<KeyValuePair<Definition, ElementBinding>> enumerator)
        {
            _enumerator = enumerator;
        }

        public Definition Key => _enumerator.Current.Key;

        public object Current => _enumerator.Current.Value;

        public bool MoveNext() => _enumerator.MoveNext();

        public void Reset() => _enumerator.Reset();
    }
}
