// Stand-in for Revit's API: BindingMap, the document's parameter bindings keyed by definition; binding a parameter puts it
// on the elements of its categories (Document.Bind).
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public class BindingMap
    {
        private readonly Dictionary<Definition, ElementBinding> _bindings = new Dictionary<Definition, ElementBinding>();
        private readonly Document _document;

        internal BindingMap(Document document)
        {
            _document = document;
        }

        public int Size => _bindings.Count;

        public bool Contains(Definition key) => _bindings.ContainsKey(key);

        public ElementBinding get_Item(Definition key) => _bindings.TryGetValue(key, out var binding) ? binding : null;

        public bool Insert(Definition key, ElementBinding item, BuiltInParameterGroup parameterGroup)
        {
            if (_bindings.ContainsKey(key)) return false;
            key.ParameterGroup = parameterGroup;
            _bindings.Add(key, item);
            _document.Bind(key, item);
            return true;
        }

        public bool ReInsert(Definition key, ElementBinding item)
        {
            if (!_bindings.ContainsKey(key)) return false;
            _bindings[key] = item;
            _document.Bind(key, item);
            return true;
        }

        public DefinitionBindingMapIterator ForwardIterator() => new DefinitionBindingMapIterator(_bindings.GetEnumerator());
    }
}
