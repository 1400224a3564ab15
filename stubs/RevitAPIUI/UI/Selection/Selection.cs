// Stand-in for Revit's API: Selection, the ids selected in a document.
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.UI.Selection
{
    public class Selection
    {
        private static readonly Dictionary<Document, Selection> Selections = new Dictionary<Document, Selection>();
        private ICollection<ElementId> _elementIds = new List<ElementId>();

        internal static Selection Of(Document document)
        {
            if (!Selections.TryGetValue(document, out var selection)) Selections.Add(document, selection = new Selection());
            return selection;
        }

        public ICollection<ElementId> GetElementIds() => new List<ElementId>(_elementIds);

        // A pick waits for the user to click an element; this host has no user, so every pick
        // ends as if the user pressed Esc.
        public Reference PickObject(ObjectType objectType) => PickObject(objectType, "");

        public Reference PickObject(ObjectType objectType, string statusPrompt) =>
            throw new Autodesk.Revit.Exceptions.OperationCanceledException(statusPrompt);
    }
}
