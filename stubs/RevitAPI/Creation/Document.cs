// Stand-in for Revit's API: Autodesk.Revit.Creation.Document, the older creation calls of a document.
using System.Linq;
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

        // A family instance of the symbol on the level, with the family's instance parameters (at
        // the first type's values) and the instances of the shared families nested in it.
        public FamilyInstance NewFamilyInstance(XYZ location, FamilySymbol symbol, Level level, DB.Structure.StructuralType structuralType)
        {
            // structuralType is ignored in this stub, unlike Revit, which uses it to decide
            // whether the new instance is a structural element such as a beam or column.
            var instance = NewInstance(symbol, new XYZ(location.X, location.Y, location.Z + (level?.Elevation ?? 0)), level);
            var familyDocument = symbol.Family?.FamilyDocument;
            if (familyDocument == null) return instance;
            foreach (var nested in new FilteredElementCollector(familyDocument).OfClass(typeof(FamilyInstance)).Cast<FamilyInstance>()
                         .Where(n => n.Symbol?.Family?.FamilyDocument?.OwnerFamily.get_Parameter(BuiltInParameter.FAMILY_SHARED)?.AsInteger() == 1))
                instance.AddSubComponent(NewInstance(nested.Symbol, instance.Location is LocationPoint point ? point.Point : location, level));
            return instance;
        }

        private FamilyInstance NewInstance(FamilySymbol symbol, XYZ point, Level level)
        {
            var instance = _document.AddElement(new FamilyInstance
            {
                Symbol = symbol, Category = symbol.Family?.FamilyCategory ?? symbol.Category, LevelId = level?.Id ?? ElementId.InvalidElementId, Location = new LocationPoint(point)
            });
            var familyManager = symbol.Family?.FamilyDocument?.FamilyManager;
            var familyType = familyManager?.Types.OfType<FamilyType>().FirstOrDefault();
            foreach (var familyParameter in familyManager?.GetParameters().Where(n => n.IsInstance) ?? Enumerable.Empty<FamilyParameter>())
                DB.Document.SetValue(instance, familyParameter, familyType);
            return instance;
        }

        // A view-specific instance (an annotation or a title block) placed in the view.
        public FamilyInstance NewFamilyInstance(XYZ origin, FamilySymbol symbol, View specView)
        {
            var instance = NewInstance(symbol, origin, null);
            instance.OwnerViewId = specView.Id;
            return instance;
        }
    }
}
