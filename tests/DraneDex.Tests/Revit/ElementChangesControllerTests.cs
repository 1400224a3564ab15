/*
 * Exercises the static queues of ElementChangesController for pending renames, deletions,
 * creations and changes against a fresh Document. Because the queues are static, SetUp calls
 * ResetAll before each test. Each test queues entries, runs the apply or pop call, then checks its
 * return value and that the queue is left empty.
 */
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using DraneDex.RevitData;
using NUnit.Framework;

namespace DraneDex.Tests.Revit
{
    [TestFixture]
    public class ElementChangesControllerTests
    {
        private Document _document;

        [SetUp]
        public void SetUp()
        {
            ElementChangesController.ResetAll();
            _document = new Document(new Application("2022"), "Project");
        }

        [Test]
        public void RenameAppliesTheLastNameOnceAndSkipsMissingOrUnchangedElements()
        {
            var level = _document.AddElement(new Level { Name = "L1" });
            var same = _document.AddElement(new Level { Name = "L2" });
            // Two renames for one element, where the later one must win.
            ElementChangesController.AddRenamedElement(level.Id.IntegerValue, "First");
            ElementChangesController.AddRenamedElement(level.Id.IntegerValue, "Ground");
            // This rename matches the current name and id -5 matches no element, so both are
            // skipped.
            ElementChangesController.AddRenamedElement(same.Id.IntegerValue, "L2");
            ElementChangesController.AddRenamedElement(-5, "Missing");

            // The result is true because at least one element was actually renamed.
            Assert.That(ElementChangesController.RenameElements(_document), Is.True);
            Assert.That(level.Name, Is.EqualTo("Ground"));
            // The queue is emptied even of the skipped entries, so the second call finds nothing
            // and returns false.
            Assert.That(ElementChangesController.GetRenamedElements(), Is.Empty);
            Assert.That(ElementChangesController.RenameElements(_document), Is.False);
        }

        [Test]
        public void DeleteRemovesPendingElementsOnceAndReportsWhetherAnyWasThere()
        {
            var level = _document.AddElement(new Level());
            ElementChangesController.AddDeletedElement(level.Id.IntegerValue);
            // The same id is queued twice and id -5 matches no element; the duplicate must not
            // make the delete run twice.
            ElementChangesController.AddDeletedElement(level.Id.IntegerValue);
            ElementChangesController.AddDeletedElement(-5);

            Assert.That(ElementChangesController.DeleteElements(_document), Is.True);
            Assert.That(_document.GetElement(level.Id), Is.Null);
            // The queue is cleared after deleting.
            Assert.That(ElementChangesController.GetDeletedElements(), Is.Empty);

            ElementChangesController.AddDeletedElement(-5);
            // A queue holding only a missing id yields false, so the result reflects whether any
            // queued element was found.
            Assert.That(ElementChangesController.DeleteElements(_document), Is.False);
        }

        [Test]
        public void PopHandsOverTheFirstEntryOfEachElementAndEmptiesTheList()
        {
            ElementChangesController.AddCreatedElement(7, typeof(Level));
            // A second creation for id 7 with another type; the pop must keep the first, Level.
            ElementChangesController.AddCreatedElement(7, typeof(Family));
            ElementChangesController.AddChangedElement(8, typeof(Level));

            var created = ElementChangesController.PopCreatedElements();

            Assert.That(created[7], Is.EqualTo(typeof(Level)));
            Assert.That(ElementChangesController.HasCreated, Is.False);
            // Popping the created entries leaves the changed queue alone, so the entry for id 8
            // still counts.
            Assert.That(ElementChangesController.HasChanges, Is.True);
        }
    }
}
