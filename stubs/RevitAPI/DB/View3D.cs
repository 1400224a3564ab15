// Stand-in for Revit's API: View3D, a 3D view with its section box.
namespace Autodesk.Revit.DB
{
    public class View3D : View
    {
        private BoundingBoxXYZ _sectionBox;

        public override ViewType ViewType => ViewType.ThreeD;

        public bool IsSectionBoxActive => _sectionBox != null;

        /// <summary>
        /// viewFamilyTypeId is ignored here, while Revit gives the view that type.
        /// </summary>
        public static View3D CreateIsometric(Document document, ElementId viewFamilyTypeId) =>
            document.AddElement(new View3D { Name = "3D View " + System.Linq.Enumerable.Count(document.Elements, n => n is View3D) });

        public void SetSectionBox(BoundingBoxXYZ boundingBox) => _sectionBox = new BoundingBoxXYZ { Min = boundingBox.Min, Max = boundingBox.Max };

        public BoundingBoxXYZ GetSectionBox() => _sectionBox == null ? null : new BoundingBoxXYZ { Min = _sectionBox.Min, Max = _sectionBox.Max };
    }
}
