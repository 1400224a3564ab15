// Stand-in for Revit's API: DefinitionGroups of a shared parameter file.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public class DefinitionGroups
    {
        private readonly Dictionary<string, DefinitionGroup> _groups = new Dictionary<string, DefinitionGroup>();

        public DefinitionGroup get_Item(string name) => _groups.TryGetValue(name, out var group) ? group : null;

        public DefinitionGroup Create(string name) => _groups[name] = new DefinitionGroup(name);
    }
}
