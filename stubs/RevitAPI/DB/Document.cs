// Stand-in for Revit's API: Document, holding its elements by ElementId; transactions make it modifiable.
using System.Collections.Generic;
using Autodesk.Revit.ApplicationServices;

namespace Autodesk.Revit.DB
{
    public class Document
    {
        private readonly Dictionary<ElementId, Element> _elements = new Dictionary<ElementId, Element>();
        private readonly List<FailureMessage> _failures = new List<FailureMessage>();
        private int _lastId = 100000;

        public Document(Application application, string title, bool isFamilyDocument = false)
        {
            Application = application;
            Title = title;
            IsFamilyDocument = isFamilyDocument;
            Create = new Creation.Document(this);
            if (isFamilyDocument) FamilyManager = new FamilyManager();
        }

        public Application Application { get; }

        public Creation.Document Create { get; }

        public string Title { get; }

        public string PathName { get; set; } = "";

        public bool IsFamilyDocument { get; }

        public bool IsReadOnly { get; set; }

        public bool IsModifiable => OpenTransactions > 0;

        public FamilyManager FamilyManager { get; }

        public Settings Settings { get; } = new Settings();

        public BindingMap ParameterBindings { get; } = new BindingMap();

        public IList<FailureMessage> PostedFailures => _failures;

        internal int OpenTransactions { get; set; }

        internal IEnumerable<Element> Elements => _elements.Values;

        // Stand-in only: how the host puts an element into the model; the element gets the next id.
        public T AddElement<T>(T element) where T : Element
        {
            element.Id = new ElementId(++_lastId);
            element.Document = this;
            _elements[element.Id] = element;
            return element;
        }

        public Element GetElement(ElementId id) => id != null && _elements.TryGetValue(id, out var element) ? element : null;

        public ICollection<ElementId> Delete(ElementId elementId)
        {
            _elements.Remove(elementId);
            return new List<ElementId> { elementId };
        }

        public ICollection<ElementId> Delete(ICollection<ElementId> elementIds)
        {
            foreach (var elementId in elementIds) _elements.Remove(elementId);
            return elementIds;
        }

        public bool IsClosed { get; private set; }

        public Document EditFamily(Family family) => family.FamilyDocument ?? (family.FamilyDocument = new Document(Application, family.Name, true));

        public bool Close(bool saveModified) => IsClosed = true;

        public FailureMessageKey PostFailure(FailureMessage failure)
        {
            _failures.Add(failure);
            return new FailureMessageKey();
        }
    }
}
