// Stand-in only (not in Revit's API): what the open transaction of a document added, changed and deleted, and which
// parameters it set, for the updaters that Transaction.Commit runs.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    internal class TransactionChanges
    {
        public HashSet<ElementId> Added { get; } = new HashSet<ElementId>();

        public Dictionary<ElementId, List<Parameter>> Modified { get; } = new Dictionary<ElementId, List<Parameter>>();

        // Deleted elements are kept, so a trigger's filter can still be tried on them.
        public Dictionary<ElementId, Element> Deleted { get; } = new Dictionary<ElementId, Element>();

        public void Clear()
        {
            Added.Clear();
            Modified.Clear();
            Deleted.Clear();
        }
    }
}
