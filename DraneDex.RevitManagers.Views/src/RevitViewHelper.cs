/*
 * Builds 3D views that frame elements with a section box. CreateSelectionBox gets a 3D view
 * through GetView3D and, unless the document is already modifiable or read-only, wraps the change
 * in its own transaction and activates that view. Both SetSectionBox overloads first apply
 * SetVisibilityParameters, which hides levels and grids and shows or hides the section box. They
 * then pad the box with GetDeltaXYZ. The single-instance overload uses the model bounding box. The
 * element-collection overload spans the elements' combined X/Y extents and the floor-to-floor
 * height of their levels.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.UI;
using DraneDex.Helpers.Common.Math;
using System.Collections.Generic;
using System.Linq;
using DraneDex.RevitData;
using DraneDex.Resources.Common.Revit;
using Autodesk.Revit.DB.Structure;

namespace DraneDex.RevitManagers.Views
{
    public static class RevitViewHelper
    {
        /// <summary>
        /// Elementin üzerine tıklandığında 3d visiblitity'sini gösterir
        /// </summary>
        public static View3D CreateSelectionBox(FamilyInstance familyInstance)
        {
            var document = familyInstance.Document;

            // A modifiable document reuses the caller's open transaction, and a read-only one
            // starts none. Only the remaining case opens its own transaction and switches the
            // active view.
            if (document.IsModifiable || document.IsReadOnly)
            {
                return GetViewSelectionBox(familyInstance);
            }
            else
            {
                using (var transaction = new Transaction(document, TransactionNames.SelectionBox))
                {
                    transaction.Start();
                    var view3D = GetViewSelectionBox(familyInstance);
                    transaction.Commit();
                    // The active view is switched only after Commit; this UIDocument is used only
                    // for that assignment.
                    var uiDocument = new UIDocument(document)
                    {
                        ActiveView = view3D
                    };
                    return view3D;
                }
            }
        }

        public static View3D GetViewSelectionBox(FamilyInstance familyInstance, bool hideSectionBox = false)
        {
            var document = familyInstance.Document;
            // Passing false means an active 3D view is not preferred; the view named {3D} or a
            // newly created isometric view is used instead.
            var activeView3D = GetView3D(document, false);

            SetSectionBox(activeView3D, familyInstance, hideSectionBox);

            return activeView3D;
        }

        /// <summary>
        /// aktif 3d görünümüne bak yoksa 3d view bul
        /// </summary>
        /// <param name="document"></param>
        /// <param name="returnActiveView"></param>
        public static View3D GetView3D(Document document, bool returnActiveView)
        {
            var view = document.ActiveView;
            if (returnActiveView && view.ViewType == ViewType.ThreeD) return view as View3D;

            // Falls back to the view whose name is exactly {3D}.
            var view3D = new FilteredElementCollector(document)
                .OfClass(typeof(View3D))
                .OfType<View3D>()
                .FirstOrDefault(n => n.Name == "{3D}");
            if (view3D != null) return view3D;

            var viewFamilyType = new FilteredElementCollector(document)
                .OfClass(typeof(ViewFamilyType))
                .OfType<ViewFamilyType>()
                .FirstOrDefault(n => n.ViewFamily == ViewFamily.ThreeDimensional);
            // Null when the document has no 3D view family type, and callers then receive a null
            // view.
            if (viewFamilyType == null) return null;
            var newView3D = View3D.CreateIsometric(document, viewFamilyType.Id);
            HideElementsOfCategory(newView3D, BuiltInCategory.OST_Levels);
            HideElementsOfCategory(newView3D, BuiltInCategory.OST_Grids);
            return newView3D;
        }

        public static void SetSectionBox(View3D view3D, FamilyInstance familyInstance, bool hideSectionBox)
        {
            SetVisibilityParameters(view3D, hideSectionBox);

            // Passing null gives the model-space box rather than one tied to a view; it is then
            // padded by 1.5 on X, Y and Z.
            var boundingBox = familyInstance.get_BoundingBox(null);
            var deltaXyz = GetDeltaXYZ(boundingBox, true);
            boundingBox.Max = boundingBox.Max + deltaXyz;
            boundingBox.Min = boundingBox.Min - deltaXyz;

            view3D.SetSectionBox(boundingBox);
        }

        public static void SetSectionBox(View3D view3D, ICollection<Element> elements, bool hideSectionBox)
        {
            var document = view3D.Document;
            SetVisibilityParameters(view3D, hideSectionBox);

            // Elements without a bounding box in this view are dropped; if none remain, the LINQ
            // Min and Max below throw on the empty sequence.
            var bbs = elements.Select(n => n.get_BoundingBox(view3D)).Where(n => n != null).ToList();
            // Distinct level ids are resolved to Level objects and sorted by elevation, so the
            // first is the lowest level used and the last the highest.
            var levels = elements.Select(n => n.LevelId).Where(n => n != null).Distinct().Select(n => (Level)document.GetElement(n)).Where(n => n != null).OrderBy(n => n.Elevation).ToList();

            var bottomLevel = levels.FirstOrDefault();
            var topLevel = levels.LastOrDefault();
            var nextLevel = topLevel != null ? DocumentElementCollector.GetNextLevel(topLevel) : null;

            var minX = bbs.Select(n => n.Min).Min(n => n.X);
            var maxX = bbs.Select(n => n.Max).Max(n => n.X);
            var minY = bbs.Select(n => n.Min).Min(n => n.Y);
            var maxY = bbs.Select(n => n.Max).Max(n => n.Y);
            // Z runs from the bottom of the lowest level's floors to the bottom of the next
            // level's floors. Without a level above, the top is the highest elevation plus 4000
            // mm. Example: a top level at 10 ft gives about 23.12 ft.
            var minZ = bottomLevel != null ? GetFloorBottomElevation(bottomLevel) : 0;
            var maxZ = nextLevel != null ? GetFloorBottomElevation(nextLevel) : (topLevel?.Elevation ?? bottomLevel?.Elevation ?? 0) + UnitConverter.MillimetersToFeet(4000);
            var boundingBox = new BoundingBoxXYZ
            {
                Min = new XYZ(minX, minY, minZ),
                Max = new XYZ(maxX, maxY, maxZ)
            };
            // With setZ false only X and Y are padded, which keeps the level-derived Z limits
            // exact.
            var deltaXyz = GetDeltaXYZ(boundingBox, false);
            boundingBox.Max = boundingBox.Max + deltaXyz;
            boundingBox.Min = boundingBox.Min - deltaXyz;

            view3D.SetSectionBox(boundingBox);
        }

        /// <summary>
        /// view üzerinde görünürlük ayarlarını belirle
        /// </summary>
        /// <param name="view3D"></param>
        /// <param name="hideSectionBox"></param>
        private static void SetVisibilityParameters(View3D view3D, bool hideSectionBox)
        {
            HideElementsOfCategory(view3D, BuiltInCategory.OST_Levels);
            HideElementsOfCategory(view3D, BuiltInCategory.OST_Grids);
            // The else branch unhides the section box because an earlier call may have hidden it
            // in this view.
            if (hideSectionBox) HideElementsOfCategory(view3D, BuiltInCategory.OST_SectionBox);
            else UnhideElementsOfCategory(view3D, BuiltInCategory.OST_SectionBox);
        }

        /// <summary>
        /// Lowest of the level elevation and the floor elevations (level elevation plus height-above-level offset), lowered by 0.001
        /// feet so geometry lying exactly at that height is not cut off.
        /// </summary>
        private static double GetFloorBottomElevation(Level level)
        {
            var floors = DocumentElementCollector.GetFloors(level);
            var floorElevation = floors.Select(n => level.Elevation + n.get_Parameter(BuiltInParameter.FLOOR_HEIGHTABOVELEVEL_PARAM).AsDouble());
            var minFloorElevation = floorElevation.Concat(new[] { level.Elevation }).Min();
            return minFloorElevation - 0.001;
        }

        /// <summary>
        /// Returns a fixed padding of 1.5 on X and Y, plus 1.5 on Z only when setZ is true,
        /// whatever the box size.
        /// </summary>
        private static XYZ GetDeltaXYZ(BoundingBoxXYZ boundingBox, bool setZ)
        {
            const int xy = 1;
            const int z = 1;

            var cubeVariable = 1.5;

            return new XYZ(cubeVariable * xy, cubeVariable * xy, setZ ? cubeVariable * z : 0);
        }

        public static void HideElementsOfCategory(View view, BuiltInCategory category)
        {
            // Only elements that CanBeHidden in this view are collected, and the count check skips
            // calling HideElements with an empty list.
            var elements = new FilteredElementCollector(view.Document)
                .OfCategory(category)
                .ToElements()
                .Where(n => n.CanBeHidden(view))
                .Select(n => n.Id)
                .ToList();
            if (elements.Count > 0) view.HideElements(elements);
        }

        public static void UnhideElementsOfCategory(View view, BuiltInCategory category)
        {
            // Unlike hiding, this applies no CanBeHidden filter; it excludes element types.
            var elements = new FilteredElementCollector(view.Document).OfCategory(category).WhereElementIsNotElementType().ToElementIds();
            if (elements.Count > 0) view.UnhideElements(elements);
        }

        public static void ActivateView(View view)
        {
            var document = view.Document;
            // The UIDocument is created only to set the active view of the given document.
            var uiDocument = new UIDocument(document)
            {
                ActiveView = view
            };
        }
    }
}
