// Stand-in for Revit's API: UpdaterData, the document and the changed elements an updater is run with.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    /// <summary>
    /// Keeps only the document and the three id lists; Revit's UpdaterData also offers
    /// IsChangeTriggered.
    /// </summary>
    public class UpdaterData
    {
        private readonly Document _document;
        private readonly ICollection<ElementId> _added;
        private readonly ICollection<ElementId> _modified;
        private readonly ICollection<ElementId> _deleted;

        public UpdaterData(Document document, ICollection<ElementId> added, ICollection<ElementId> modified, ICollection<ElementId> deleted)
        {
            _document = document;
            _added = added;
            _modified = modified;
            _deleted = deleted;
        }

        public Document GetDocument() => _document;

        public ICollection<ElementId> GetAddedElementIds() => _added;

        public ICollection<ElementId> GetModifiedElementIds() => _modified;

        public ICollection<ElementId> GetDeletedElementIds() => _deleted;
    }
}
