/*
 * Checks the family-loading window's groups and the load and update commands of its view models,
 * both outside Revit and inside a document opened through DocumentController. Each test sets
 * IsRevitMode itself, and TearDown resets it along with the static setting storage, so a later
 * test in the run does not see an earlier document. Loading one family changes what both its own
 * command and its group's commands allow.
 */
using System.Linq;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using DraneDex.Controllers;
using DraneDex.Helpers.Common;
using DraneDex.Helpers.Revit.Families;
using DraneDex.Helpers.Revit.SharedParameters;
using DraneDex.Resources.Revit.Families;
using DraneDex.RevitData;
using DraneDex.RevitManagers.Families;
using DraneDex.Views.LoadFamilies.ViewModels;
using NUnit.Framework;

namespace DraneDex.Tests.LoadFamilies
{
    /// <summary>
    /// The family-loading window's lists: the bundled families by group, without Revit and on the
    /// stand-in document, loaded through the view models' commands.
    /// </summary>
    [TestFixture]
    public class FamilyGroupRepositoryTests
    {
        // Opening a document sets the shared setting storage to the document's; later tests
        // without a document get their factory's again.
        [TearDown]
        public void TearDown()
        {
            // Restores the non-Revit mode that the other tests in the run assume.
            StartConfiguration.IsRevitMode = false;
            // Dropping the storage lets the next controller fall back to its factory's storage.
            SytaDorController.SettingStorage = null;
        }

        [Test]
        public void WithoutRevitTheBundledFamiliesAreListedByGroupAndAGroupLoadsThoseNotLoaded()
        {
            StartConfiguration.IsRevitMode = false;

            // The view model's constructor builds the group list.
            var groups = new LoadingViewModel().FamilyGroupLoadings;

            // The expected groups, in order, with the number of families in each.
            Assert.That(groups.Select(n => (n.Name, n.Families.Count)), Is.EqualTo(new[]
            {
                ("Additional devices", 1), ("Annotations", 1), ("Power cables", 2), ("Cable traces", 4),
                ("Transformers", 2), ("Reports", 4), ("Title blocks", 2)
            }));
            // Title blocks is the last group, with two families.
            var titleBlocks = groups.Last();
            Assert.That(titleBlocks.Families.Select(n => n.Name), Is.EqualTo(new[] { FamiliesTitleBlocks.FirstSheetA3A, FamiliesTitleBlocks.NextSheetA3A }));

            // Loading only one of the two title blocks sets up the partial state checked next.
            titleBlocks.Families[0].Load();
            var group = new GroupViewModel(titleBlocks);
            // With one of two loaded, the group is not fully loaded but has some loaded, so its
            // load command is still enabled.
            Assert.That((titleBlocks.IsLoaded, titleBlocks.IsAnyLoaded, group.LoadCommand.CanExecute(null)), Is.EqualTo((false, true, true)));
            // Loading the group loads the rest, so both load and update are disabled afterwards.
            group.LoadCommand.Execute(null);
            Assert.That((titleBlocks.Families.All(n => n.IsLoaded), group.LoadCommand.CanExecute(null), group.UpdateCommand.CanExecute(null)),
                Is.EqualTo((true, false, false)));
        }

        [Test]
        public void InRevitEveryBundledFamilyHasANameAndLoadsFromItsFile()
        {
            StartConfiguration.IsRevitMode = true;
            var document = new Document(new Application("2022"), "Project");
            // Disposing the controller at the end of the block closes the document's session
            // before TearDown runs.
            using (DocumentController.Create(document))
            {
                var families = new LoadingViewModel().FamilyGroupLoadings.SelectMany(n => n.Families).ToList();
                // Every bundled family must have a non-empty name in Revit mode.
                Assert.That(families.Select(n => n.Name), Is.All.Not.Null.And.Not.Empty);

                families.ForEach(n => n.Load());

                // Listing only the names that did not load makes any failure show which family it
                // was.
                Assert.That(families.Where(n => !n.IsLoaded).Select(n => n.Name), Is.Empty);
            }
        }

        [Test]
        public void InRevitAFamilyLoadsIntoTheDocumentAndAnOlderLoadedVersionCanBeUpdated()
        {
            StartConfiguration.IsRevitMode = true;
            var document = new Document(new Application("2022"), "Project");
            using (DocumentController.Create(document))
            {
                var reports = new LoadingViewModel().FamilyGroupLoadings.Single(n => n.Name == "Reports");
                // Before loading, the family can be loaded but not updated.
                var family = new FamilyLoadingViewModel(reports.Families[0]);
                Assert.That((family.LoadCommand.CanExecute(null), family.UpdateCommand.CanExecute(null)), Is.EqualTo((true, false)));

                family.LoadCommand.Execute(null);

                var loaded = document.GetFamilyByName(FamiliesReports.Report_Schedule_Specification);
                Assert.That(loaded, Is.Not.Null);
                // One family of the group is loaded, so the group counts as partly loaded, not
                // fully.
                Assert.That((family.LoadCommand.CanExecute(null), reports.IsAnyLoaded, reports.IsLoaded), Is.EqualTo((false, true, false)));

                // The bundled file carries no version parameter, so it has the default version;
                // its type (named after the family) at version 0.9 is older.
                var symbol = (FamilySymbol)document.GetElement(loaded.GetFamilySymbolIds().Single());
                var version = new Parameter(new ExternalDefinition("ADSK_Версия семейства", AdskCommonOptional.ADSK_Family_Version.Guid), StorageType.String);
                symbol.Parameters.Insert(version);
                // Version 0.9 on the loaded type is older than the bundled default, so an update
                // becomes possible for both the family and its group.
                version.Set("0.9");
                Assert.That((family.UpdateCommand.CanExecute(null), reports.IsExistNewVersion), Is.EqualTo((true, true)));
                // With the default version on the type again, neither an update nor a newer
                // version remains.
                version.Set(RevitFamilyConverter.DefaultFamilyVersion);
                Assert.That((family.UpdateCommand.CanExecute(null), reports.IsExistNewVersion), Is.EqualTo((false, false)));
            }
        }
    }
}
