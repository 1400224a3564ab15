/*
 * Name–value pair for a constructor parameter. The name must not be null; the value may be null.
 */
using System;

namespace NkuSelector.DiUtils
{
    public class ConstructorArg
    {
        public ConstructorArg(string name, object value)
        {
            Name = name ?? throw new ArgumentNullException(nameof(name));
            Value = value;
        }
        public string Name { get; }
        public object Value { get; }
    }
}
