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

        public Transform GetTransform() => new Transform { Origin = (Location as LocationPoint)?.Point ?? XYZ.Zero };

        // Stand-in only: the nested instances GetSubComponentIds gives.
        public ISet<ElementId> SubComponentIds { get; } = new HashSet<ElementId>();

        public ICollection<ElementId> GetSubComponentIds() => SubComponentIds;
    }
}
