/*
 * Attribute that attaches a name string to a property, as on NkuRequest's output counts.
 */
using System;

namespace NkuSelector.Controller.Attributes
{
    public class VectorComponentName : Attribute
    {
        public VectorComponentName(string name)
        {
            Name = name;
        }
        public string Name { get; }
    }
}
