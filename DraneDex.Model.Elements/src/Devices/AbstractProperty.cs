/*
 * Base for named property values: each subclass supplies its ordinal through GetIndex, while
 * string matching and ToString work directly from Name.
 */
using DraneDex.Model.Interfaces.Devices;

namespace DraneDex.Model.Elements.Devices
{
    public abstract class AbstractProperty : IAbstractProperty
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public bool Equals(string name)
        {
            return Name == name;
        }
        public abstract int GetIndex();

        public override string ToString()
        {
            return Name;
        }
    }
}
