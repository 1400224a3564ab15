// Stand-in for Revit's API: View.
namespace Autodesk.Revit.DB
{
    public class View : Element
    {
        /// <summary>
        /// IsTemplate can be set in this stub, unlike Revit, where it is read-only.
        /// </summary>
        public bool IsTemplate { get; set; }

        private readonly System.Collections.Generic.Dictionary<ElementId, OverrideGraphicSettings> _filters = new System.Collections.Generic.Dictionary<ElementId, OverrideGraphicSettings>();

        public void AddFilter(ElementId filterElementId) => _filters[filterElementId] = new OverrideGraphicSettings();

        public void RemoveFilter(ElementId filterElementId) => _filters.Remove(filterElementId);

        public bool IsFilterApplied(ElementId filterElementId) => _filters.ContainsKey(filterElementId);

        public System.Collections.Generic.ICollection<ElementId> GetFilters() => new System.Collections.Generic.List<ElementId>(_filters.Keys);

        public OverrideGraphicSettings GetFilterOverrides(ElementId filterElementId) => _filters[filterElementId];

        public void SetFilterOverrides(ElementId filterElementId, OverrideGraphicSettings settings) => _filters[filterElementId] = settings;

        private readonly System.Collections.Generic.HashSet<ElementId> _hiddenElements = new System.Collections.Generic.HashSet<ElementId>();

        public virtual ViewType ViewType => ViewType.Undefined;

        public void HideElements(System.Collections.Generic.ICollection<ElementId> elementIds) => _hiddenElements.UnionWith(elementIds);

        public void UnhideElements(System.Collections.Generic.ICollection<ElementId> elementIds) => _hiddenElements.ExceptWith(elementIds);

        internal bool IsHidden(ElementId elementId) => _hiddenElements.Contains(elementId);
    }
}
