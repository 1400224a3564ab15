/*
 * Holds one named argument value; the name must not be null, while the value may be null.
 */
using System;

namespace DraneDex.DevicesDataBase.Controller {
    public class ConstructorArg {
        public ConstructorArg(string name, object value) {
            Name = name ?? throw new ArgumentNullException(nameof(name));
            Value = value;
        }

        public string Name { get; }

        public object Value { get; }
    }
}
