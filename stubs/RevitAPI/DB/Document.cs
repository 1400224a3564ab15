// Stand-in for Revit's API: Document, holding its elements by ElementId; transactions make it modifiable.
using System.Collections.Generic;
using System.Linq;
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
            ParameterBindings = new BindingMap(this);
            if (!isFamilyDocument) return;
            FamilyManager = new FamilyManager();
            OwnerFamily = new Family { Name = title };
            OwnerFamily.Parameters.Insert(new Parameter(new InternalDefinition("Shared", BuiltInParameter.FAMILY_SHARED), StorageType.Integer));
            OwnerFamily.Parameters.Insert(new Parameter(new InternalDefinition("Part Type", BuiltInParameter.FAMILY_CONTENT_PART_TYPE), StorageType.Integer));
        }

        public Family OwnerFamily { get; }

        public Application Application { get; }

        public Creation.Document Create { get; }

        public string Title { get; }

        public string PathName { get; set; } = "";

        public bool IsFamilyDocument { get; }

        public bool IsReadOnly { get; set; }

        public bool IsModifiable => OpenTransactions > 0;

        public FamilyManager FamilyManager { get; }

        public Creation.FamilyItemFactory FamilyCreate => IsFamilyDocument ? new Creation.FamilyItemFactory(this) : null;

        public void SaveAs(string filepath) => PathName = filepath;

        // Stand-in only: the view the user has open (set by the host).
        public View ActiveView { get; set; }

        public Settings Settings { get; } = new Settings();

        public BindingMap ParameterBindings { get; }

        public IList<FailureMessage> PostedFailures => _failures;

        internal int OpenTransactions { get; set; }

        internal IEnumerable<Element> Elements => _elements.Values;

        // Stand-in only: the unit lengths are shown in (a metric project's millimetres).
        internal ForgeTypeId LengthUnitTypeId => UnitTypeId.Millimeters;

        // Stand-in only: what the open transaction changed, for the updaters its commit runs.
        internal TransactionChanges Changes { get; } = new TransactionChanges();

        // Stand-in only: how the host puts an element into the model; the element gets the next id.
        public T AddElement<T>(T element) where T : Element
        {
            element.Id = new ElementId(++_lastId);
            element.Document = this;
            _elements[element.Id] = element;
            if (IsModifiable) Changes.Added.Add(element.Id);
            AddBoundParameters(element);
            return element;
        }

        public Element GetElement(ElementId id) => id != null && _elements.TryGetValue(id, out var element) ? element : null;

        // Stand-in only: an element changed in the open transaction (not one it added), with the parameter set.
        internal void NoteModified(Element element, Parameter parameter)
        {
            if (!IsModifiable || GetElement(element.Id) != element || Changes.Added.Contains(element.Id)) return;
            if (!Changes.Modified.TryGetValue(element.Id, out var parameters)) Changes.Modified[element.Id] = parameters = new List<Parameter>();
            if (parameter != null && !parameters.Contains(parameter)) parameters.Add(parameter);
        }

        public ICollection<ElementId> Delete(ElementId elementId) => Delete(new List<ElementId> { elementId });

        public ICollection<ElementId> Delete(ICollection<ElementId> elementIds)
        {
            foreach (var elementId in elementIds)
            {
                if (IsModifiable && _elements.TryGetValue(elementId, out var element) && !Changes.Added.Remove(elementId))
                    Changes.Deleted[elementId] = element;
                _elements.Remove(elementId);
            }
            return elementIds;
        }

        public bool IsClosed { get; private set; }

        public bool IsValidObject => !IsClosed;

        // The room whose boundary loops hold the point (by the crossings of a ray along +X).
        public Architecture.Room GetRoomAtPoint(XYZ point)
        {
            var ray = Line.CreateBound(point, new XYZ(point.X + 1000000, point.Y, point.Z));
            return Elements.OfType<Architecture.Room>().FirstOrDefault(room =>
                room.BoundarySegments.SelectMany(n => n).Count(n => ray.Intersect(n.GetCurve()) == SetComparisonResult.Overlap) % 2 == 1);
        }

        // Loads the family file as a family named after the file; a family of that name already loaded is kept. The
        // file holds no types, so the family gets one named after it, as Revit gives every loaded family one.
        public bool LoadFamily(string filename, out Family family)
        {
            if (!LoadFamilyFile(filename, out family)) return false;
            AddElement(new FamilySymbol { Name = family.Name }).Family = family;
            return true;
        }

        private bool LoadFamilyFile(string filename, out Family family)
        {
            var name = System.IO.Path.GetFileNameWithoutExtension(filename);
            family = new FilteredElementCollector(this).OfClass(typeof(Family)).FirstOrDefault(n => n.Name == name) as Family;
            if (family != null || !System.IO.File.Exists(filename)) return false;
            family = AddElement(new Family { Name = name });
            return true;
        }

        // Loads this family document into the target, replacing a family of the same name when the options allow.
        public Family LoadFamily(Document targetDocument, IFamilyLoadOptions familyLoadOptions = null)
        {
            var family = new FilteredElementCollector(targetDocument).OfClass(typeof(Family)).FirstOrDefault(n => n.Name == Title) as Family;
            if (family != null && familyLoadOptions?.OnFamilyFound(true, out _) != true) return family;
            family ??= targetDocument.AddElement(new Family { Name = Title });
            family.FamilyDocument = this;
            LoadTypes(family);
            return family;
        }

        public Document EditFamily(Family family) => family.FamilyDocument ?? (family.FamilyDocument = new Document(Application, family.Name, true));

        public bool Close(bool saveModified) => IsClosed = true;

        public FailureMessageKey PostFailure(FailureMessage failure)
        {
            _failures.Add(failure);
            return new FailureMessageKey();
        }

        // Loads one type of the family file: the family named after the file is loaded when missing, and the type added to it.
        public bool LoadFamilySymbol(string filename, string name)
        {
            if (!LoadFamilyFile(filename, out var family) && family == null) return false;
            if (family.GetFamilySymbolIds().Select(GetElement).Any(n => n.Name == name)) return false;
            AddElement(new FamilySymbol { Name = name }).Family = family;
            return true;
        }

        // The family's types become its symbols in the target document (annotation symbol types for a
        // generic annotation family), with the type parameters' values (a formula that is a quoted
        // text gives that text); a type already loaded is updated.
        private void LoadTypes(Family family)
        {
            var target = family.Document;
            var types = FamilyManager.Types.OfType<FamilyType>().ToList();
            if (types.Count == 0) types.Add(FamilyManager.NewType(Title));
            foreach (var familyType in types)
            {
                var symbol = family.GetFamilySymbolIds().Select(target.GetElement).OfType<FamilySymbol>().FirstOrDefault(n => n.Name == familyType.Name);
                if (symbol == null)
                {
                    symbol = target.AddElement(OwnerFamily.FamilyCategory?.Id == new ElementId(BuiltInCategory.OST_GenericAnnotation)
                        ? new AnnotationSymbolType { Name = familyType.Name, Category = OwnerFamily.FamilyCategory }
                        : new FamilySymbol { Name = familyType.Name, Category = OwnerFamily.FamilyCategory });
                    symbol.Family = family;
                }
                foreach (var familyParameter in FamilyManager.GetParameters().Where(n => !n.IsInstance))
                    SetValue(symbol, familyParameter, familyType);
            }
            family.FamilyCategory = OwnerFamily.FamilyCategory ?? family.FamilyCategory;
        }

        // Stand-in only: puts the family parameter on the element with the type's value.
        internal static void SetValue(Element element, FamilyParameter familyParameter, FamilyType familyType)
        {
            var parameter = element.Parameters.OfType<Parameter>().FirstOrDefault(n => n.Definition == familyParameter.Definition);
            if (parameter == null) element.Parameters.Insert(parameter = new Parameter(familyParameter.Definition, familyParameter.StorageType));
            var formula = familyParameter.Formula;
            object value = formula != null && formula.Length > 1 && formula.StartsWith("\"") && formula.EndsWith("\"")
                ? formula.Substring(1, formula.Length - 2)
                : familyType != null && familyType.Values.TryGetValue(familyParameter, out var typeValue) ? typeValue : null;
            if (value is string text) parameter.Set(text);
            else if (value is int integer) parameter.Set(integer);
            else if (value is double number) parameter.Set(number);
        }

        // Stand-in only: a new element gets the parameters bound to its category.
        private void AddBoundParameters(Element element)
        {
            var iterator = ParameterBindings.ForwardIterator();
            while (iterator.MoveNext()) AddBoundParameter(element, iterator.Key, iterator.Current as ElementBinding);
        }

        // Stand-in only: a parameter bound to categories reaches the elements of those categories there are (the
        // instances, or the types of a type binding), with the unit of its type; a shared one gets its element.
        internal void Bind(Definition definition, ElementBinding binding)
        {
            if (definition is ExternalDefinition external && Elements.OfType<SharedParameterElement>().All(n => n.GuidValue != external.GUID))
                SharedParameterElement.Create(this, external);
            foreach (var element in Elements.ToList()) AddBoundParameter(element, definition, binding);
        }

        private void AddBoundParameter(Element element, Definition definition, ElementBinding binding)
        {
            if (binding == null || element.IsElementType != (binding is TypeBinding) || binding.Categories.OfType<Category>().All(n => n.Id != element.Category?.Id) ||
                element.Parameters.OfType<Parameter>().Any(n => n.Definition == definition || definition is ExternalDefinition external && n.IsShared && n.GUID == external.GUID))
                return;
            element.Parameters.Insert(new Parameter(definition, FamilyParameter.GetStorageType(definition), GetUnitTypeId(definition.ParameterType)));
        }

        private ForgeTypeId GetUnitTypeId(ParameterType parameterType) =>
            parameterType == ParameterType.Length ? LengthUnitTypeId
            : parameterType == ParameterType.ElectricalPotential ? UnitTypeId.Volts
            : parameterType == ParameterType.ElectricalPower ? UnitTypeId.Watts
            : parameterType == ParameterType.ElectricalApparentPower ? UnitTypeId.VoltAmperes
            : parameterType == ParameterType.ElectricalCurrent ? UnitTypeId.Amperes
            : null;

        public Element GetElement(Reference reference) => GetElement(reference?.ElementId);
    }
}
