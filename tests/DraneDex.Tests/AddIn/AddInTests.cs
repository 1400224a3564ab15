/*
 * Drives the add-in's ribbon and events applications and two of its commands against an in-memory
 * Revit object model, then checks what they leave in it. Each test builds its own session chain
 * (Application, ControlledApplication, UIControlledApplication) and raises the host's events by
 * hand, in the order Revit would: startup, document opened, view activated, and at the end
 * document closing and shutdown. Updaters only see changes made inside a committed transaction, so
 * every change to be checked goes through Commit. Static state outlives a test (the Revit-mode
 * flag, the ribbon boxes, the updater registry), so fixtures restore it in finally blocks and
 * teardowns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB.Electrical;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;
using Autodesk.Windows;
using DraneDex.AddIn;
using DraneDex.AddIn.Events;
using DraneDex.AddIn.Events.ParameterTriggers;
using DraneDex.AddIn.Events.Updaters;
using DraneDex.AddIn.RibbonPanels.Reports;
using DraneDex.AddIn.RibbonPanels.Test;
using DraneDex.Controllers;
using DraneDex.Helpers.Common;
using DraneDex.Helpers.Revit.SharedParameters;
using DraneDex.Helpers.Revit.UI.Ribbon.Definitions;
using DraneDex.Resources.Common.Revit;
using DraneDex.RevitData;
using DraneDex.RevitManagers.SharedParameters.SharedParametersChecking;
using DraneDex.Tests.RevitData;
using NUnit.Framework;
using View = Autodesk.Revit.DB.View;

namespace DraneDex.Tests.AddIn
{
    /// <summary>
    /// 001's ribbon application as Revit starts it, as far as Mono goes: the ribbon stops at its
    /// first image (a WPF BitmapSource), after the tab and its first panel.
    /// </summary>
    [TestFixture]
    public class AddRibbonsTests
    {
        [Test]
        public void StartupSwitchesToRevitModeAndBuildsTheTabAndItsFirstPanel()
        {
            var application = new UIControlledApplication(new ControlledApplication(new Application("2022")), new AddInId(Guid.NewGuid()));
            try
            {
                // The test expects OnStartup to return normally even though the ribbon build stops
                // part way.
                new AddRibbons().OnStartup(application);

                Assert.That(StartConfiguration.IsRevitMode, Is.True);
                var tabName = DraneDex.AddIn.Properties.Resources.RibbonTabName;
                // ComponentManager.Ribbon is process-wide, so the tab name must occur exactly
                // once; a duplicate tab would fail this as surely as a missing one.
                Assert.That(ComponentManager.Ribbon.Tabs.Count(n => n.Name == tabName), Is.EqualTo(1));
                Assert.That(application.GetRibbonPanels(tabName).First().Name, Is.EqualTo("BIM Electrical Design"));
            }
            finally
            {
                // The flag is static, so it is put back even when an assertion fails; tests run
                // later, including those that create controllers outside Revit mode, would
                // otherwise see Revit mode.
                StartConfiguration.IsRevitMode = false;
            }
        }
    }

    /// <summary>
    /// 001's events application as Revit starts it (updaters, a project's view activated, the ribbon
    /// boxes of the electrical settings and their external event).
    /// </summary>
    [TestFixture]
    public class EventsRegisterTests
    {
        /// <summary>
        /// The five updater GUIDs the events application is expected to register; each is paired
        /// with the test's add-in id to form the UpdaterId looked up.
        /// </summary>
        private static readonly string[] UpdaterGuids =
        {
            "C6178590-1E79-4FE0-8325-1AF9EA1A8B96", "93E2F2FF-1499-400C-A34F-541C7B1AE03C", "2750FAA5-CB74-40CB-A45C-8AEC9BA4DFD2",
            "7B47A2E6-3813-40DC-B3F3-F77DE617F032", "9501E81E-20CB-4DCB-80D2-E33041D610AF"
        };

        // The boxes are kept by the definitions for the whole run, as the ribbon keeps them.
        private static readonly RibbonTextBox CableReserveBox =
            (RibbonTextBox)RibbonItemDefinitions.CableLengthReserveTextBoxDefinition.CreateRibbonItem();
        /// <summary>
        /// This box shows one decimal ("5.0 %"), where the cable-reserve box shows whole percents
        /// ("10 %").
        /// </summary>
        private static readonly RibbonTextBox VoltageDropBox =
            (RibbonTextBox)RibbonItemDefinitions.VoltageDropAllowableTextBoxDefinition.CreateRibbonItem();

        /// <summary>
        /// Rebuilt for each test in SetUp: the session, its controlled and UI applications, a
        /// started events register and an open project document.
        /// </summary>
        private Application _session;
        private ControlledApplication _controlledApplication;
        private UIControlledApplication _application;
        private EventsRegister _eventsRegister;
        private Document _document;

        [SetUp]
        public void SetUp()
        {
            _session = new Application("2022");
            _controlledApplication = new ControlledApplication(_session);
            _application = new UIControlledApplication(_controlledApplication, new AddInId(Guid.NewGuid()));
            _eventsRegister = new EventsRegister();
            // Startup must come before the document events below, so its handlers are attached
            // when those are raised.
            Assert.That(_eventsRegister.OnStartup(_application), Is.EqualTo(Result.Succeeded));
            _document = new Document(_session, "Project");
            var view = _document.AddElement(new View { Name = "Level 1" });
            _document.ActiveView = view;
            _controlledApplication.OnDocumentOpened(_document);
            // Activating the project's view, with no previous view, fills the ribbon boxes from
            // the document's settings; the boxes are static and shared, so each test starts from
            // the values this fresh document gives them.
            _application.OnViewActivated(new ViewActivatedEventArgs(_document, null, view));
        }

        [TearDown]
        public void TearDown()
        {
            // The document closes before the register shuts down; OnShutdown pairs with SetUp's
            // OnStartup for every test.
            _controlledApplication.OnDocumentClosing(_document);
            _eventsRegister.OnShutdown(_application);
        }

        [Test]
        public void StartupRegistersTheUpdatersAndAProjectViewShowsItsSettingsInTheRibbon()
        {
            // Each id is built from this test's add-in id, so only updaters registered by this
            // startup count; All fails if any one of the five is missing.
            Assert.That(UpdaterGuids.All(n => UpdaterRegistry.IsUpdaterRegistered(new UpdaterId(_application.ActiveAddInId, new Guid(n)))));
            // A fresh document holds no settings yet: the defaults (10 %, 5 %) are shown.
            Assert.That(CableReserveBox.TextValue, Is.EqualTo("10 %"));
            Assert.That(VoltageDropBox.TextValue, Is.EqualTo("5.0 %"));
        }

        [Test]
        public void TextTypedInARibbonBoxIsWrittenToTheDocumentSettingsThroughTheExternalEvent()
        {
            // Setting the text alone changes nothing: Execute queues the change on an external
            // event, and ExecutePending runs it against a UIApplication of the same session.
            // Trace: "12" is read as 12 %, stored as 0.12, and the box is rewritten as "12 %".
            CableReserveBox.TextValue = "12";
            RibbonItemDefinitions.CableLengthReserveTextBoxDefinition.Execute(CableReserveBox);
            ExternalEvent.ExecutePending(new UIApplication(_session));

            Assert.That(CableReserveBox.TextValue, Is.EqualTo("12 %"));
            // A tolerance, since 12 divided by 100 need not be exactly 0.12 as a double.
            Assert.That(SytaDorController.ElectricalSettings.CableReservePercent, Is.EqualTo(0.12).Within(1e-9));
            // Saved in the document's setting family: settings read again from it hold the value.
            Assert.That(new ElectricalSettings(SytaDorController.SettingStorage).CableReservePercent, Is.EqualTo(0.12).Within(1e-9));
        }

        [Test]
        public void TextTypedInTwoRibbonBoxesBeforeTheExternalEventRunsWritesBothSettings()
        {
            // Both boxes are executed before a single ExecutePending, so two changes are pending
            // at once; the test fails if the second replaces the first. "3" becomes 0.03.
            CableReserveBox.TextValue = "12";
            RibbonItemDefinitions.CableLengthReserveTextBoxDefinition.Execute(CableReserveBox);
            VoltageDropBox.TextValue = "3";
            RibbonItemDefinitions.VoltageDropAllowableTextBoxDefinition.Execute(VoltageDropBox);
            ExternalEvent.ExecutePending(new UIApplication(_session));

            Assert.That(SytaDorController.ElectricalSettings.CableReservePercent, Is.EqualTo(0.12).Within(1e-9));
            Assert.That(SytaDorController.ElectricalSettings.VoltageDrop, Is.EqualTo(0.03).Within(1e-9));
        }

        [Test]
        public void ASettingFinerThanItsRibbonBoxKeepsItsValue()
        {
            // Set on the settings directly, not through a box. After the pending event runs, the
            // box shows 12.6 % rounded as "13 %", while the setting keeps 0.126 instead of being
            // read back from the box as 0.13.
            SytaDorController.ElectricalSettings.CableReservePercent = 0.126;
            ExternalEvent.ExecutePending(new UIApplication(_session));

            Assert.That(CableReserveBox.TextValue, Is.EqualTo("13 %"));
            Assert.That(SytaDorController.ElectricalSettings.CableReservePercent, Is.EqualTo(0.126).Within(1e-9));
        }
    }

    /// <summary>
    /// The rules of 001's updaters, registered by its events application and run by Revit when a
    /// transaction that changes their elements is committed, on a project whose shared parameters
    /// 033's check bound.
    /// </summary>
    [TestFixture]
    public class UpdatersTests
    {
        private UIControlledApplication _application;
        private EventsRegister _eventsRegister;
        private ElectricalTestDocument _test;

        [SetUp]
        public void SetUp()
        {
            // Startup registers the updaters before the test document exists; the check must pass,
            // since every test reads or writes the shared parameters it binds.
            _application = new UIControlledApplication(new ControlledApplication(new Application("2022")), new AddInId(Guid.NewGuid()));
            _eventsRegister = new EventsRegister();
            _eventsRegister.OnStartup(_application);
            _test = new ElectricalTestDocument();
            Assert.That(ElectricalManager.Check(_test.Document), Is.True);
        }

        [TearDown]
        public void TearDown() => _eventsRegister.OnShutdown(_application);

        [Test]
        public void CableTrayFillingGivesItsPercentToTheTrayAndTheLargerFillingToItsFitting()
        {
            // The first cable tray fitting of the test document; the assertions expect T1's
            // filling to reach it.
            var fitting = new FilteredElementCollector(_test.Document).OfClass(typeof(FamilyInstance)).OfCategory(BuiltInCategory.OST_CableTrayFitting).FirstElement();
            // Size is set before the transaction, so the committed change is the filling alone.
            // Trace: T1's filling 0.05 over its section 0.5 × 0.3 = 0.15 gives 0.333; the
            // fitting's own 0.02 is replaced by the larger 0.05, and it gets the same 0.333.
            _test.T1.Width = 0.5;
            _test.T1.Height = 0.3;

            Commit(() =>
            {
                Get(fitting, SytaDorSharedParameters.CableTray_Filling.Guid).Set(0.02);
                Get(_test.T1, SytaDorSharedParameters.CableTray_Filling.Guid).Set(0.05);
            });

            Assert.That(Get(_test.T1, SytaDorSharedParameters.CableTray_FillingPercent.Guid).AsDouble(), Is.EqualTo(0.333));
            Assert.That(Get(fitting, SytaDorSharedParameters.CableTray_Filling.Guid).AsDouble(), Is.EqualTo(0.05));
            Assert.That(Get(fitting, SytaDorSharedParameters.CableTray_FillingPercent.Guid).AsDouble(), Is.EqualTo(0.333));
        }

        [Test]
        public void CableTrayFillingPassesAFittingWithoutTheParameterAndReachesTheNextFitting()
        {
            var fitting = new FilteredElementCollector(_test.Document).OfClass(typeof(FamilyInstance)).OfCategory(BuiltInCategory.OST_CableTrayFitting).FirstElement();
            // A cap without the filling parameter on T1's start, the connector scanned first.
            var cap = _test.Document.AddElement(new FamilyInstance
                { Name = "Cap", MEPModel = new MEPModel(), Category = new Category(BuiltInCategory.OST_CableTrayFitting, "Cable Tray Fittings") });
            // Clearing every parameter is what leaves the cap without the filling parameter.
            cap.Parameters.Clear();
            var capConnector = new Connector(cap) { Id = 0, Domain = Domain.DomainCableTrayConduit };
            cap.MEPModel.ConnectorManager.Connectors.Insert(capConnector);
            // The cap joins T1 at its connector with id 0; the fitting beyond must still receive
            // T1's 0.05, so a fitting without the parameter is passed rather than ending the walk.
            capConnector.ConnectTo(_test.T1.ConnectorManager.Connectors.OfType<Connector>().First(n => n.Id == 0));
            _test.T1.Width = 0.5;
            _test.T1.Height = 0.3;

            Commit(() => Get(_test.T1, SytaDorSharedParameters.CableTray_Filling.Guid).Set(0.05));

            Assert.That(Get(fitting, SytaDorSharedParameters.CableTray_Filling.Guid).AsDouble(), Is.EqualTo(0.05));
        }

        [Test]
        public void ChangedCircuitCopiesItsDesignationAndIdToItsElements()
        {
            // D1 joins C1's elements before the transaction, so it is among them when the
            // designation change is committed; it receives both the text and C1's integer id.
            _test.C1.Elements.Insert(_test.D1);

            Commit(() => Get(_test.C1, SytaDorSharedParameters.Circuit_Designation.Guid).Set("Gr1.1"));

            Assert.That(Get(_test.D1, SytaDorSharedParameters.Circuit_Designation.Guid).AsString(), Is.EqualTo("Gr1.1"));
            Assert.That(Get(_test.D1, SytaDorSharedParameters.Id_ElectricalSystem.Guid).AsInteger(), Is.EqualTo(_test.C1.Id.IntegerValue));
        }

        [Test]
        public void AddedDeviceSetIsDeletedOnlyWhenCopiedWithItsOwner()
        {
            var symbol = DeviceSetSymbol();
            FamilyInstance copied = null, placed = null;

            // Both sets are added in one transaction: the one whose Id_Owner holds "12" counts as
            // copied with an owner and is removed on commit, the one with an unset Id_Owner as
            // newly placed and is kept.
            Commit(() =>
            {
                copied = DeviceSet(symbol, "12");
                placed = DeviceSet(symbol, null);
            });

            Assert.That(_test.Document.GetElement(copied.Id), Is.Null);
            Assert.That(_test.Document.GetElement(placed.Id), Is.SameAs(placed));
        }

        [Test]
        public void DeletedCircuitTakesItsDeviceSetAlongAfterACommandEnded()
        {
            // C1's set, of a type other than the devices-set type 027 last resolved (as after a restart),
            // so 027 deletes it itself.
            var set = DeviceSet(DeviceSetSymbol(), _test.C1.Id.IntegerValue.ToString());
            // A command's DocumentController, disposed when the command ends.
            DocumentController.Create(_test.Document).Dispose();

            // The set is tied to C1 only by its Id_Owner text, C1's integer id; committing C1's
            // deletion is expected to delete the set as well.
            Commit(() => _test.Document.Delete(_test.C1.Id));

            Assert.That(_test.Document.GetElement(set.Id), Is.Null);
        }

        [Test]
        public void OffsetReachesAnInstanceChangedAfterOneWithoutAHostOffset()
        {
            // D1, level-hosted, has no free-host offset; D2, changed after it in the same
            // transaction, has one.
            var hostOffset = new Parameter(new InternalDefinition("Offset", BuiltInParameter.INSTANCE_FREE_HOST_OFFSET_PARAM), StorageType.Double);
            // Only D2 gets the built-in free-host offset; D1 keeps none.
            _test.D2.Parameters.Insert(hostOffset);

            // Both changes commit together, D1's first; D2 must still get its shared offset from
            // its host offset, 1.5, so an instance without a host offset must not end the pass.
            Commit(() =>
            {
                Get(_test.D1, SytaDorSharedParameters.Offset.Guid).Set(0.0);
                hostOffset.Set(1.5);
            });

            Assert.That(Get(_test.D2, SytaDorSharedParameters.Offset.Guid).AsDouble(), Is.EqualTo(1.5));
        }

        [Test]
        public void CableTrayTriggerRegisterAddsATriggerForTheFilling()
        {
            var register = new CableTrayTriggerRegister(new ElementCategoryFilter(BuiltInCategory.OST_CableTray));
            var idsUpdaters = new HashSet<UpdaterId>();

            // Trigger parameters are gathered before triggers are added for T1; the new updater's
            // id lands in idsUpdaters, and Single requires exactly one.
            register.GetTriggerParameters();
            register.AddTrigersUserParametersElectricalSystem(_test.Document, idsUpdaters, new List<ElementId> { _test.T1.Id });

            Assert.That(UpdaterRegistry.GetTriggers(idsUpdaters.Single()), Is.Not.Empty);
            // This updater was registered by the test, not by the events register, so the test
            // unregisters it itself.
            UpdaterRegistry.UnregisterUpdater(idsUpdaters.Single());
        }

        /// <summary>
        /// Updaters run when the transaction commits, so every change made inside one call reaches
        /// them together; the using block disposes the transaction even if the change or the commit
        /// throws.
        /// </summary>
        private void Commit(Action change)
        {
            using (var transaction = new Transaction(_test.Document, "Change"))
            {
                transaction.Start();
                change();
                transaction.Commit();
            }
        }

        /// <summary>
        /// Each call adds a new family and type whose Code_Function holds the device-instances-set
        /// code; a new type per call gives the deleted-circuit test a type not resolved before.
        /// </summary>
        private FamilySymbol DeviceSetSymbol()
        {
            var family = _test.Document.AddElement(new Family { Name = "Set" });
            var symbol = _test.Document.AddElement(new FamilySymbol { Name = "Set", Family = family });
            var code = new Parameter(new ExternalDefinition("Code_Function", SytaDorSharedParameters.Code_Function.Guid), StorageType.String);
            code.Set(CodeFunction.DeviceInstancesSet);
            symbol.Parameters.Insert(code);
            return symbol;
        }

        /// <summary>
        /// Id_Owner is always inserted; a null owner leaves it unset, the case of a set placed
        /// without an owner.
        /// </summary>
        private FamilyInstance DeviceSet(FamilySymbol symbol, string owner)
        {
            var instance = _test.Document.AddElement(new FamilyInstance { Name = "Set", Symbol = symbol });
            var idOwner = new Parameter(new ExternalDefinition("Id_Owner", SytaDorSharedParameters.Id_Owner.Guid), StorageType.String);
            if (owner != null)
                idOwner.Set(owner);
            instance.Parameters.Insert(idOwner);
            return instance;
        }

        private static Parameter Get(Element element, Guid guid) => element.get_Parameter(guid);
    }

    [TestFixture]
    public class OpenReportCommandTests
    {
        [Test]
        public void TheScheduleOpensItsReportSheet()
        {
            var session = new Application("2022");
            var document = new Document(session, "Project");
            var schedule = ViewSchedule.CreateSchedule(document, new ElementId(BuiltInCategory.OST_ElectricalEquipment));
            // The report sheet is the one whose Id_Owner is the schedule's id as text; the sheet
            // owned by "1" must not be chosen. With the schedule active, the command must make
            // that sheet the active view.
            var otherSheet = Sheet(document, "1");
            var reportSheet = Sheet(document, schedule.Id.ToString());
            document.ActiveView = schedule;
            var application = new UIApplication(session);
            application.ActivateDocument(document);
            var message = "";

            // Only the UI application is set in the command data, with the project activated on
            // it; message and element set start empty.
            var result = new OpenReportCommand().Execute(new ExternalCommandData { Application = application }, ref message, new ElementSet());

            Assert.That(result, Is.EqualTo(Result.Succeeded));
            Assert.That(document.ActiveView, Is.SameAs(reportSheet));
        }

        private static ViewSheet Sheet(Document document, string owner)
        {
            // A sheet with no title block (InvalidElementId) and its Id_Owner set to the given
            // text.
            var sheet = ViewSheet.Create(document, ElementId.InvalidElementId);
            var idOwner = new Parameter(new ExternalDefinition("Id_Owner", SytaDorSharedParameters.Id_Owner.Guid), StorageType.String);
            idOwner.Set(owner);
            sheet.Parameters.Insert(idOwner);
            return sheet;
        }
    }

    [TestFixture]
    public class CopyRoomsTests
    {
        [Test]
        public void AnUnplacedLinkedRoomIsPassedOverAndThePlacedOneIsCopied()
        {
            var session = new Application("2022");
            var link = new Document(session, "Architecture");
            // "Office" is placed by NewRoom on a level at 10.0 marked as a building story; "Store"
            // is added directly, with no level or location, so it stays unplaced.
            var room = link.Create.NewRoom(BuildingStory(Level.Create(link, 10.0)), new UV(1.0, 2.0));
            var name = new Parameter(new InternalDefinition("Name", BuiltInParameter.ROOM_NAME), StorageType.String);
            name.Set("Office");
            room.Parameters.Insert(name);
            link.AddElement(new Room { Name = "Store", Category = link.Settings.Categories.get_Item(BuiltInCategory.OST_Rooms) });
            var document = new Document(session, "Project");
            // The host gets a level at the same elevation, 10.0, also marked as a building story,
            // for the placed room to be copied onto.
            BuildingStory(Level.Create(document, 10.0));
            document.AddElement(new RevitLinkInstance
            {
                Name = "Architecture.rvt", LinkDocument = link,
                Category = document.Settings.Categories.get_Item(BuiltInCategory.OST_RvtLinks)
            });
            var application = new UIApplication(session);
            application.ActivateDocument(document);
            var message = "";

            var result = new CopyRooms().Execute(new ExternalCommandData { Application = application }, ref message, new ElementSet());

            Assert.That(result, Is.EqualTo(Result.Succeeded));
            // The host ends with exactly one room, "Office": "Store" is passed over without
            // failing the command.
            Assert.That(new FilteredElementCollector(document).OfCategory(BuiltInCategory.OST_Rooms).Cast<Room>().Select(n => n.Name), Is.EqualTo(new[] { "Office" }));
        }

        private static Level BuildingStory(Level level)
        {
            // The parameter is added with no value set; both documents' levels get it.
            level.Parameters.Insert(new Parameter(new InternalDefinition("Building Story", BuiltInParameter.LEVEL_IS_BUILDING_STORY), StorageType.Integer));
            return level;
        }
    }
}
