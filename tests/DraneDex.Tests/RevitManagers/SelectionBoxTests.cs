using System.Linq;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using DraneDex.RevitManagers.Views;
using NUnit.Framework;

namespace DraneDex.Tests.RevitManagers
{
    /// <summary>
    /// 034's selection box: the "{3D}" view (or a new isometric one) framed around a panel with a
    /// section box 1.5 ft larger on every side, levels and grids hidden, and made the active view.
    /// </summary>
    [TestFixture]
    public class SelectionBoxTests
    {
        [Test]
        public void SelectionBoxFramesThePanelInTheDefault3DViewAndActivatesIt()
        {
            var document = new Document(new Application("2022"), "Project");
            document.AddElement(new View3D { Name = "3D View 1" });
            var view3D = document.AddElement(new View3D { Name = "{3D}" });
            var level = Level.Create(document, 0);
            var panel = document.AddElement(new FamilyInstance
            {
                Name = "P1",
                BoundingBox = new BoundingBoxXYZ { Min = new XYZ(10, 20, 0), Max = new XYZ(12, 21, 6) }
            });

            var result = RevitViewHelper.CreateSelectionBox(panel);

            Assert.That(result, Is.SameAs(view3D));
            var box = view3D.GetSectionBox();
            Assert.That((box.Min.X, box.Min.Y, box.Min.Z, box.Max.X, box.Max.Y, box.Max.Z), Is.EqualTo((8.5, 18.5, -1.5, 13.5, 22.5, 7.5)));
            Assert.That(level.IsHidden(view3D), Is.True);
            Assert.That(document.ActiveView, Is.SameAs(view3D));
            // The panel's own box is left as it was.
            Assert.That(panel.get_BoundingBox(null).Min.X, Is.EqualTo(10));
        }

        [Test]
        public void WithoutA3DViewAnIsometricViewIsMadeFromThe3DViewFamilyType()
        {
            var document = new Document(new Application("2022"), "Project");
            document.AddElement(new ViewFamilyType { ViewFamily = ViewFamily.ThreeDimensional });
            var panel = document.AddElement(new FamilyInstance { BoundingBox = new BoundingBoxXYZ() });

            var result = RevitViewHelper.CreateSelectionBox(panel);

            Assert.That(new FilteredElementCollector(document).OfClass(typeof(View3D)).ToElements(), Is.EqualTo(new[] { result }));
            Assert.That(result.IsSectionBoxActive, Is.True);
        }
    }
}
