// Stand-in for Revit's API: Element, keeping what is set on it and its parameters.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class Element
    {
        public ElementId Id { get; internal set; } = ElementId.InvalidElementId;

        public Document Document { get; internal set; }

        public virtual string Name { get; set; } = "";

        public Category Category { get; set; }

        public ElementId LevelId { get; set; } = ElementId.InvalidElementId;

        public Location Location { get; set; }

        public bool IsValidObject => Document?.GetElement(Id) == this;

        private ParameterSet _parameters;

        public ParameterSet Parameters => _parameters ??= new ParameterSet(this);

        // Elements that are types (symbols) answer WhereElementIsElementType.
        internal virtual bool IsElementType => false;

        public static ChangeType GetChangeTypeAny() => new ChangeType("Any");

        public static ChangeType GetChangeTypeElementAddition() => new ChangeType("Addition");

        public static ChangeType GetChangeTypeElementDeletion() => new ChangeType("Deletion");

        public static ChangeType GetChangeTypeParameter(ElementId parameterId) => new ChangeType("Parameter", parameterId);

        public static ChangeType GetChangeTypeParameter(Parameter parameter) => new ChangeType("Parameter", parameter);

        public Parameter get_Parameter(BuiltInParameter parameterId) =>
            Parameters.OfType<Parameter>().FirstOrDefault(n => (n.Definition as InternalDefinition)?.BuiltInParameter == parameterId);

        public Parameter get_Parameter(Guid guid) => Parameters.OfType<Parameter>().FirstOrDefault(n => n.IsShared && n.GUID == guid);

        public Parameter get_Parameter(Definition definition) => Parameters.OfType<Parameter>().FirstOrDefault(n => n.Definition == definition);

        public Parameter LookupParameter(string name) => Parameters.OfType<Parameter>().FirstOrDefault(n => n.Definition.Name == name);

        // Elements drawn in a view (annotations on a sheet) name it; GetDependentElements lists them.
        public ElementId OwnerViewId { get; set; } = ElementId.InvalidElementId;

        /// <summary>
        /// Only elements whose OwnerViewId is this element's id are listed here. Revit's
        /// GetDependentElements also lists other dependents, such as hosted elements.
        /// </summary>
        public IList<ElementId> GetDependentElements(ElementFilter filter) =>
            Document.Elements.Where(n => n.OwnerViewId == Id && (filter == null || filter.PassesFilter(n))).Select(n => n.Id).ToList();

        // Stand-in only: the element's extent in model coordinates, as the host placed it.
        public BoundingBoxXYZ BoundingBox { get; set; }

        /// <summary>
        /// The view argument is ignored here, so any view, or none, gets a copy of the model
        /// extent. Revit can give a box particular to the given view.
        /// </summary>
        public BoundingBoxXYZ get_BoundingBox(View view) => BoundingBox == null ? null : new BoundingBoxXYZ { Min = BoundingBox.Min, Max = BoundingBox.Max };

        /// <summary>
        /// The view argument is ignored here, and only views and element types are refused. Revit
        /// answers for the given view.
        /// </summary>
        public bool CanBeHidden(View view) => !(this is View) && !IsElementType;

        public bool IsHidden(View view) => view.IsHidden(Id);

        public ElementId AssemblyInstanceId { get; internal set; } = ElementId.InvalidElementId;
    }
}
