using System.Linq;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using DraneDex.Controllers;
using DraneDex.RevitData;
using DraneDex.UI.CopyRoomsAndSpaces;
using NUnit.Framework;

namespace DraneDex.Tests.CopyRoomsAndSpaces
{
    /// <summary>
    /// The copy-rooms-and-spaces dialog's view model on the stand-in: the host's links listed, the
    /// first one chosen and handed to the controller, whose rooms and spaces enable the commands.
    /// The copy itself cannot run here: the method inside its transaction names WPF's MessageBox,
    /// so under Mono it fails before it starts.
    /// </summary>
    [TestFixture]
    public class CopyRoomsAndSpacesViewModelTests
    {
        // Opening a document sets the shared setting storage to the document's; later tests
        // without a document get their factory's again.
        [TearDown]
        public void TearDown() => SytaDorController.SettingStorage = null;

        [Test]
        public void TheFirstLinkIsChosenAndItsRoomsEnableCopyingWhileTheHostHasNoneToDelete()
        {
            var application = new Application("2022");
            var link = new Document(application, "Architecture");
            link.Create.NewRoom(Level.Create(link, 10.0), new UV(1.0, 2.0));
            var host = new Document(application, "Project");
            host.AddElement(new RevitLinkInstance
            {
                Name = "Architecture.rvt", LinkDocument = link,
                Category = host.Settings.Categories.get_Item(BuiltInCategory.OST_RvtLinks)
            });

            using (DocumentController.Create(host))
            {
                var viewModel = new CopyRoomsAndSpacesViewModel();

                Assert.That(viewModel.LinkDocuments.Select(n => n.Title), Is.EqualTo(new[] { "Architecture" }));
                Assert.That(viewModel.SelectedLinkDocument, Is.SameAs(viewModel.LinkDocuments[0]));
                Assert.That(new[]
                {
                    viewModel.CopyRoomsFromLinkCommand, viewModel.ConvertRoomsToSpacesCommand, viewModel.CopySpacesFromLinkCommand,
                    viewModel.ConvertSpacesToRoomsCommand, viewModel.DeleteAllRoomsCommand, viewModel.DeleteAllSpacesCommand
                }.Select(n => n.CanExecute(null)), Is.EqualTo(new[] { true, true, false, false, false, false }));
            }
        }
    }
}
