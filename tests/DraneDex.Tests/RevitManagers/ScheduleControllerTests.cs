/*
 * Checks ScheduleController on a fresh document for each test. It covers how the controller lists
 * view schedules together with the sheets whose Id_Owner names them, and what the default
 * specification schedule it creates contains. ElectricalManager.Check runs first in each test so
 * that sheets carry an Id_Owner parameter for AddSheet to set.
 */
using System.Linq;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using DraneDex.Helpers.Revit.SharedParameters;
using DraneDex.RevitData;
using DraneDex.RevitManagers.Schedules;
using DraneDex.RevitManagers.SharedParameters.SharedParametersChecking;
using NUnit.Framework;

namespace DraneDex.Tests.RevitManagers
{
    /// <summary>
    /// 032's ScheduleController on a stand-in document: the schedules listed with the report sheets
    /// that name them as owner, and a preset schedule made from the loaded shared parameters.
    /// </summary>
    [TestFixture]
    public class ScheduleControllerTests
    {
        private Document _document;

        [SetUp]
        public void SetUp()
        {
            // A new document for each test, so elements added in one test are never seen in the
            // next.
            _document = new Document(new Application("2022"), "Project");
            DocumentController.Create(_document);
        }

        [Test]
        public void SchedulesAreListedWithTheSheetsThatTheyOwn()
        {
            Assert.That(ElectricalManager.Check(_document), Is.True);
            var cables = _document.AddElement(new ViewSchedule { Name = "Cables" });
            var devices = _document.AddElement(new ViewSchedule { Name = "Devices" });
            // A template schedule, which is left out of the list.
            _document.AddElement(new ViewSchedule { Name = "Template", IsTemplate = true });
            var first = AddSheet(cables.Id.IntegerValue.ToString());
            var second = AddSheet(cables.Id.IntegerValue.ToString());
            // One sheet is owned by another sheet's id and one by non-numeric text; neither counts
            // toward any schedule.
            AddSheet(first.Id.IntegerValue.ToString());
            AddSheet("not an id");

            var schedules = new ScheduleController().Schedules;

            // Listed as Cables then Devices, without the template.
            Assert.That(schedules.Select(n => (n.Id, n.Name)), Is.EqualTo(new[] { (cables.Id.IntegerValue, "Cables"), (devices.Id.IntegerValue, "Devices") }));
            Assert.That(schedules[0].SheetInstanceIds, Is.EquivalentTo(new[] { first.Id.IntegerValue, second.Id.IntegerValue }));
            Assert.That(schedules[1].SheetInstanceIds, Is.Empty);
        }

        [Test]
        public void SpecificationScheduleGroupsByManufacturerTypeAndName()
        {
            Assert.That(ElectricalManager.Check(_document), Is.True);
            var controller = new ScheduleController();

            var schedule = controller.CreateDefaultSpecificationSchedule();

            var viewSchedule = (ViewSchedule)_document.GetElement(new ElementId(schedule.Id));
            var fields = Enumerable.Range(0, viewSchedule.Definition.GetFieldCount()).Select(viewSchedule.Definition.GetField).ToList();
            // Maps a sort/group field to the GUID of the shared parameter behind it.
            System.Guid GuidOf(ScheduleFieldId id) => ((SharedParameterElement)_document.GetElement(fields.Single(n => n.FieldId.Equals(id)).ParameterId)).GuidValue;
            Assert.That(viewSchedule.Definition.GetSortGroupFields().Select(n => GuidOf(n.FieldId)), Is.EqualTo(new[]
            {
                SytaDorSharedParameters.Identity_Manufacturer.Guid,
                SytaDorSharedParameters.Identity_Type.Guid,
                SytaDorSharedParameters.Identity_Name.Guid
            }));
            // Not itemized and with a single Count field, so the schedule shows one counted row
            // per manufacturer, type and name group.
            Assert.That(viewSchedule.Definition.IsItemized, Is.False);
            Assert.That(fields.Count(n => n.FieldType == ScheduleFieldType.Count), Is.EqualTo(1));
            Assert.That(controller.Schedules, Has.Member(schedule));
        }

        private ViewSheet AddSheet(string idOwner)
        {
            // InvalidElementId creates a sheet that has no title block.
            var sheet = ViewSheet.Create(_document, ElementId.InvalidElementId);
            sheet.get_Parameter(SytaDorSharedParameters.Id_Owner.Guid).Set(idOwner);
            return sheet;
        }
    }
}
