// Stand-in for Revit's API: FamilyInstance, a placed family type.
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
    }
}
