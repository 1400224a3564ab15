// Stand-in for Revit's API: FamilySymbol, a family type.
namespace Autodesk.Revit.DB
{
    public class FamilySymbol : ElementType
    {
        private Family _family;

        public Family Family
        {
            get => _family;
            set
            {
                _family = value;
                _family.SymbolIds.Add(Id);
                FamilyName = _family.Name;
            }
        }

        public bool IsActive { get; private set; }

        public void Activate() => IsActive = true;

        // Stand-in only: the type's body, as the host gives it.
        public System.Collections.Generic.IList<GeometryObject> Geometry { get; } = new System.Collections.Generic.List<GeometryObject>();
    }
}
