// Stand-in for Revit's API: Family, holding the ids of its symbols.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public class Family : Element
    {
        public Category FamilyCategory { get; set; }

        public bool IsInPlace { get; set; }

        public bool IsEditable { get; set; } = true;

        // Stand-in only: the family document Document.EditFamily opens.
        internal Document FamilyDocument { get; set; }

        public ISet<ElementId> GetFamilySymbolIds() => SymbolIds;

        // Stand-in only: FamilySymbol.Family fills this.
        internal ISet<ElementId> SymbolIds { get; } = new SortedSet<ElementId>();
    }
}
