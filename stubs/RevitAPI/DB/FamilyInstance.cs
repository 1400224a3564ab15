// Stand-in for Revit's API: FamilyInstance, a placed family type.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public class FamilyInstance : Element
    {
        public FamilySymbol Symbol { get; set; }

        public MEPModel MEPModel { get; set; }

        public Element Host { get; set; }

        public Architecture.Room Room { get; set; }

        public Mechanical.Space Space { get; set; }

        /// <summary>
        /// Only the origin of a point location is set here, and any other location gives the zero
        /// origin. Revit's transform also carries the instance's rotation and mirroring.
        /// </summary>
        public Transform GetTransform() => new Transform { Origin = (Location as LocationPoint)?.Point ?? XYZ.Zero };

        private readonly System.Collections.Generic.List<ElementId> _subComponentIds = new System.Collections.Generic.List<ElementId>();

        public FamilyInstance SuperComponent { get; internal set; }

        public System.Collections.Generic.ICollection<ElementId> GetSubComponentIds() => _subComponentIds.FindAll(n => Document?.GetElement(n) != null);

        internal void AddSubComponent(FamilyInstance subComponent)
        {
            subComponent.SuperComponent = this;
            _subComponentIds.Add(subComponent.Id);
        }

        // The symbol's body placed with the instance (the stand-in keeps it in family coordinates).
        public GeometryElement get_Geometry(Options options) =>
            new GeometryElement(Symbol == null || Symbol.Geometry.Count == 0 ? new GeometryObject[0] : new GeometryObject[] { new GeometryInstance(new GeometryElement(Symbol.Geometry)) });
    }
}
