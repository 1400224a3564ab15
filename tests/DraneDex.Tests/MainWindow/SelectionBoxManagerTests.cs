/*
 * Checks how SelectionBoxManager.CreateSelectionBox turns spare circuits into a section box on the
 * view named "{3D}". Each test builds a Document with that view and with electrical systems whose
 * family instances carry bounding boxes, sometimes on a level or beside a floor. It wraps each
 * system in a spare circuit by its id and registers the document with DocumentController.Create
 * before the call. The assertions read the view's section box back, and in the first test the
 * active view, so the plan extent, the vertical range and the switch of view are each pinned down.
 */
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;
using DraneDex.Model.Elements.Electrical;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Electrical.Enums;
using DraneDex.RevitData;
using DraneDex.RevitManagers.Elements;
using NUnit.Framework;

namespace DraneDex.Tests.MainWindow
{
    /// <summary>
    /// The selection box of 043's circuits grid: 028's SelectionBoxManager frames the elements of
    /// the selected circuits in the "{3D}" view (through 034) and makes it the active view.
    /// </summary>
    [TestFixture]
    public class SelectionBoxManagerTests
    {
        [Test]
        public void SelectedCircuitsAreFramedTogetherInThe3DView()
        {
            var document = new Document(new Application("2022"), "Project");
            var view3D = document.AddElement(new View3D { Name = "{3D}" });
            var level = Level.Create(document, 0);
            var circuits = new IElectricalCircuit[2];
            // The two boxes lie apart in plan, so a frame around both must span X 0 to 11 and Y 0
            // to 6 before any padding.
            var boxes = new[]
            {
                new BoundingBoxXYZ { Min = new XYZ(0, 0, 0), Max = new XYZ(1, 1, 1) },
                new BoundingBoxXYZ { Min = new XYZ(10, 5, 0), Max = new XYZ(11, 6, 2) }
            };
            for (var i = 0; i < 2; i++)
            {
                var system = document.AddElement(new ElectricalSystem());
                system.Elements.Insert(document.AddElement(new FamilyInstance { BoundingBox = boxes[i], LevelId = level.Id }));
                // Each spare circuit is built from its own system's integer id, which ties it to
                // the instance inserted just above.
                circuits[i] = ElectricalElementCreator.CreateSpareElectricalCircuit(system.Id.IntegerValue, PhasesNumber.One, 230);
            }
            // The document is registered only after all its elements exist, because
            // CreateSelectionBox takes no document argument.
            DocumentController.Create(document);

            SelectionBoxManager.CreateSelectionBox(circuits);

            // 1.5 ft around both boxes in plan; from the level's floor to 4000 mm above it.
            var box = view3D.GetSectionBox();
            // The boxes' union is X 0..11 and Y 0..6, and 1.5 on each side gives -1.5..12.5 and
            // -1.5..7.5.
            Assert.That((box.Min.X, box.Min.Y, box.Max.X, box.Max.Y), Is.EqualTo((-1.5, -1.5, 12.5, 7.5)));
            // 4000 mm divided by 304.8 mm per foot is about 13.12 ft above the level at elevation
            // 0, and the bottom sits 0.001 ft below that level.
            Assert.That((box.Min.Z, box.Max.Z), Is.EqualTo((-0.001, 4000 / 304.8)).Within(1e-9));
            Assert.That(document.ActiveView, Is.SameAs(view3D));
        }

        [Test]
        public void ElementsWithoutALevelAreFramedFromElevationZero()
        {
            var document = new Document(new Application("2022"), "Project");
            var view3D = document.AddElement(new View3D { Name = "{3D}" });
            var system = document.AddElement(new ElectricalSystem());
            // This instance spans Z 1 to 2 and has no LevelId, so an expected bottom of 0 shows
            // the frame is not taken from the element's own minimum.
            system.Elements.Insert(document.AddElement(new FamilyInstance { BoundingBox = new BoundingBoxXYZ { Min = new XYZ(0, 0, 1), Max = new XYZ(1, 1, 2) } }));
            var circuit = ElectricalElementCreator.CreateSpareElectricalCircuit(system.Id.IntegerValue, PhasesNumber.One, 230);
            DocumentController.Create(document);

            SelectionBoxManager.CreateSelectionBox(new[] { circuit });

            var box = view3D.GetSectionBox();
            // Unlike the level case, no 0.001 drop below zero is expected here.
            Assert.That((box.Min.Z, box.Max.Z), Is.EqualTo((0, 4000 / 304.8)).Within(1e-9));
        }

        [Test]
        public void AFloorOffsetIsTakenFromItsLevelsElevation()
        {
            var document = new Document(new Application("2022"), "Project");
            var view3D = document.AddElement(new View3D { Name = "{3D}" });
            var level = Level.Create(document, 10);
            // A floor 0.5 ft below its level, at 9.5 ft.
            var floor = document.AddElement(new Floor { LevelId = level.Id, Category = document.Settings.Categories.get_Item(BuiltInCategory.OST_Floors) });
            // The offset parameter is identified by the built-in FLOOR_HEIGHTABOVELEVEL_PARAM and
            // holds a double.
            var offset = new Parameter(new InternalDefinition("Height Offset From Level", BuiltInParameter.FLOOR_HEIGHTABOVELEVEL_PARAM), StorageType.Double);
            floor.Parameters.Insert(offset);
            // The value is set after insertion into the floor's parameters, which puts the floor
            // at 10 - 0.5 = 9.5 ft.
            offset.Set(-0.5);
            var system = document.AddElement(new ElectricalSystem());
            // This instance sits at Z 11 to 12 on the level at 10, so neither bound below comes
            // from the instance itself.
            system.Elements.Insert(document.AddElement(new FamilyInstance { BoundingBox = new BoundingBoxXYZ { Min = new XYZ(0, 0, 11), Max = new XYZ(1, 1, 12) }, LevelId = level.Id }));
            var circuit = ElectricalElementCreator.CreateSpareElectricalCircuit(system.Id.IntegerValue, PhasesNumber.One, 230);
            DocumentController.Create(document);

            SelectionBoxManager.CreateSelectionBox(new[] { circuit });

            var box = view3D.GetSectionBox();
            // The bottom is the floor at 9.5 less 0.001, giving 9.499, while the top is the
            // level's 10 plus 4000 mm rather than the floor's 9.5 plus it.
            Assert.That((box.Min.Z, box.Max.Z), Is.EqualTo((9.499, 10 + 4000 / 304.8)).Within(1e-9));
        }
    }
}
