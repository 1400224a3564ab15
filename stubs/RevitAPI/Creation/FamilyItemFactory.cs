// Stand-in for Revit's API: Autodesk.Revit.Creation.FamilyItemFactory, the creation calls of a family document.
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;

namespace Autodesk.Revit.Creation
{
    public class FamilyItemFactory
    {
        private readonly DB.Document _document;

        internal FamilyItemFactory(DB.Document document)
        {
            _document = document;
        }

        /// <summary>
        /// structuralType is ignored in this stub, unlike Revit, which uses it to place a
        /// structural instance.
        /// </summary>
        public FamilyInstance NewFamilyInstance(XYZ location, FamilySymbol symbol, StructuralType structuralType) =>
            _document.AddElement(new FamilyInstance { Symbol = symbol, Category = symbol.Category, Location = new LocationPoint(location) });

        public Extrusion NewExtrusion(bool isSolid, CurveArrArray profile, SketchPlane sketchPlane, double end) =>
            _document.AddElement(new Extrusion { IsSolid = isSolid, Profile = profile, SketchPlane = sketchPlane, EndOffset = end });
    }
}
