// Stand-in for Revit's API: Autodesk.Revit.Creation.Document, the older creation calls of a document.
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;

namespace Autodesk.Revit.Creation
{
    public class Document
    {
        private readonly DB.Document _document;

        internal Document(DB.Document document)
        {
            _document = document;
        }

        public ElectricalSystem NewElectricalSystem(Connector connector, ElectricalSystemType electricalSystemType)
        {
            var electricalSystem = _document.AddElement(new ElectricalSystem { SystemType = electricalSystemType });
            ((connector.Owner as FamilyInstance)?.MEPModel)?.ElectricalSystems.Insert(electricalSystem);
            return electricalSystem;
        }

        public DB.Architecture.Room NewRoom(Level level, UV point) => NewSpatialElement(new DB.Architecture.Room(), level, point, BuiltInCategory.OST_Rooms);

        public DB.Mechanical.Space NewSpace(Level level, UV point) => NewSpatialElement(new DB.Mechanical.Space(), level, point, BuiltInCategory.OST_MEPSpaces);

        private T NewSpatialElement<T>(T element, Level level, UV point, BuiltInCategory category) where T : SpatialElement
        {
            element.LevelId = level.Id;
            element.Location = new LocationPoint(new XYZ(point.U, point.V, level.Elevation));
            element.Category = _document.Settings.Categories.get_Item(category);
            return _document.AddElement(element);
        }

        // A line-based family instance placed along the curve.
        public FamilyInstance NewFamilyInstance(Curve curve, FamilySymbol symbol, Level level, DB.Structure.StructuralType structuralType) =>
            _document.AddElement(new FamilyInstance { Symbol = symbol, Category = symbol.Category, Location = new LocationCurve(curve), LevelId = level?.Id ?? ElementId.InvalidElementId });
    }
}
