// Stand-in for Revit's API: Definitions of a shared parameter group.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class Definitions
    {
        private readonly List<Definition> _definitions = new List<Definition>();

        public int Size => _definitions.Count;

        public Definition get_Item(string name) => _definitions.FirstOrDefault(n => n.Name == name);

        internal void Add(Definition definition) => _definitions.Add(definition);
    }
}
