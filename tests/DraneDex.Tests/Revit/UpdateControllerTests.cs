/*
 * Tests that drive the add-in's electrical model and check what reaches the Revit document's
 * parameters and elements. SetUp registers a controllers factory whose update controller writes to
 * the document, builds a fresh document, and turns Revit mode on only as its last step. TearDown
 * restores the lock state, clears recorded element changes, empties the locked-property queue read
 * through reflection and destroys the electrical data, so no static state carries from one test to
 * the next. With the update lock released, property changes are written to parameters at once;
 * with it held, the tests read the queue of pending property names instead. The load
 * classification tests first record renames, changes, deletions and creations in
 * ElementChangesController, then call UpdateLoadClassification.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;
using DraneDex.Controllers;
using DraneDex.Controllers.Locker;
using DraneDex.Controllers.NonRevit;
using DraneDex.Helpers.Common;
using DraneDex.Helpers.Revit.SharedParameters;
using DraneDex.Model.Elements.Electrical;
using DraneDex.Model.Interfaces.Controllers;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Electrical.Enums;
using DraneDex.RevitData;
using DraneDex.RevitManager.DataUpdater;
using DraneDex.RevitManagers.SharedParameters.SharedParametersChecking;
using NUnit.Framework;
using Point = DraneDex.Model.Elements.Geometry.Point;

namespace DraneDex.Tests.Revit
{
    /// <summary>
    /// 025's UpdateController on a stand-in document: the model's property changes written to the
    /// Revit parameters of the elements with the same ids, and the demand factors and load
    /// classifications changed in the add-in pushed into the document.
    /// </summary>
    [TestFixture]
    public class UpdateControllerTests
    {
        /// <summary>
        /// The non-host services with 025's update controller, as 026's ControllersFactory gives it.
        /// </summary>
        private class UpdatingControllersFactory : NonRevitControllersFactory, IControllersFactory
        {
            /// <summary>
            /// The method hides the base one with new rather than overriding it, but the class
            /// lists IControllersFactory again, so calls made through that interface map to this
            /// version.
            /// </summary>
            public new IUpdateController CreateUpdateController() => new UpdateController();
        }

        /// <summary>
        /// Reads a private static field of an internal type by name; if either name does not match,
        /// GetType or GetField returns null and the fixture fails while this static field is
        /// initialized.
        /// </summary>
        private static readonly System.Reflection.FieldInfo LockedQueue = typeof(UpdateController).Assembly
            .GetType("DraneDex.RevitManager.DataUpdater.Updaters.LockedElementPropertyNamesUpdater")
            .GetField("_lockedElementPropertyNames", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);

        private Document _document;
        /// <summary>
        /// The lock state found before each test, which TearDown restores.
        /// </summary>
        private bool _updateLocked;

        [SetUp]
        public void SetUp()
        {
            // Recorded before anything can change the lock.
            _updateLocked = UpdateLock.Locked;
            // Revit mode stays off while the controllers and the document are being set up.
            StartConfiguration.IsRevitMode = false;
            SytaDorController.Create(new UpdatingControllersFactory(), null, nameof(UpdateControllerTests));
            SytaDorController.SetRevitVersion(2022);
            // Drops any changes recorded by a previous test.
            ElementChangesController.ResetAll();
            // The application version matches the Revit version set just above.
            _document = new Document(new Application("2022"), "Project");
            DocumentController.Create(_document);
            // From here on, property changes in the model are routed to the document.
            StartConfiguration.IsRevitMode = true;
        }

        [TearDown]
        public void TearDown()
        {
            StartConfiguration.IsRevitMode = false;
            // SetLock restores the state found in SetUp instead of simply unlocking.
            UpdateLock.SetLock(_updateLocked);
            ElementChangesController.ResetAll();
            // Setting the static queue to null drops entries queued under the lock in one test
            // before the next test runs.
            LockedQueue.SetValue(null, null);
            ElectricalData.Destroy();
        }

        [Test]
        public void EngineResultsOfACircuitAreWrittenToItsParameters()
        {
            // The shared parameters exist on the circuit because CircuitWithTwoLamps runs the
            // electrical manager's check before anything else.
            var (system, circuit) = CircuitWithTwoLamps();
            var trueLoad = system.get_Parameter(SytaDorSharedParameters.LoadTrue.Guid);
            var estimateTrueLoad = system.get_Parameter(SytaDorSharedParameters.LoadTrue_Estimate.Guid);
            var estimateCurrent = system.get_Parameter(SytaDorSharedParameters.Current_Estimate.Guid);
            // With the lock released, changes are written at once instead of queued, as in the
            // locked test below.
            UpdateLock.Unlock();

            // The calculation sets the circuit's load properties, and with Revit mode on each
            // change is handed to the update controller.
            SytaDorController.ElectricalCalculator.CalculateAllLoads();

            // Two lamps of 1150 VA at factor 0.5: 2300 W installed, 1150 W estimate, 5 A at 230 V;
            // powers are kept in the document's internal units.
            Assert.AreEqual(2300, circuit.PowerElectrical.TrueLoad, 1e-6);
            Assert.AreEqual(UnitUtils.ConvertToInternalUnits(2300, UnitTypeId.Watts), trueLoad.AsDouble(), 1e-6);
            Assert.AreEqual(UnitUtils.ConvertToInternalUnits(1150, UnitTypeId.Watts), estimateTrueLoad.AsDouble(), 1e-6);
            // The current is compared with no unit conversion.
            Assert.AreEqual(5, estimateCurrent.AsDouble(), 1e-6);
            // The write has ended its transaction by the time the calculation returns.
            Assert.That(_document.IsModifiable, Is.False);
        }

        [Test]
        public void NotesOfALoadGoToItsBuiltInParameterFirstAndElseToTheSharedOne()
        {
            // This instance carries both the built-in notes parameter and the shared one; the next
            // carries only the shared one.
            var withBuiltIn = _document.AddElement(new FamilyInstance());
            // The built-in parameter is given by its numeric id cast to BuiltInParameter.
            var builtInNotes = new Parameter(new InternalDefinition("Notes", (BuiltInParameter)(-1140156)), StorageType.String);
            withBuiltIn.Parameters.Insert(builtInNotes);
            var unusedNotes = AddParameter(withBuiltIn, SytaDorSharedParameters.Scheme_Notes, storageType: StorageType.String);
            var sharedOnly = _document.AddElement(new FamilyInstance());
            var sharedNotes = AddParameter(sharedOnly, SytaDorSharedParameters.Scheme_Notes, storageType: StorageType.String);
            UpdateLock.Unlock();

            // The model element takes the document element's integer id, and setting SchemeNotes
            // is the change that triggers the write.
            ElectricalElementCreator.CreatePowerElectricalElement(withBuiltIn.Id.IntegerValue, "A", new Point(), PhasesNumber.One).SchemeNotes = "QF1";
            ElectricalElementCreator.CreatePowerElectricalElement(sharedOnly.Id.IntegerValue, "B", new Point(), PhasesNumber.One).SchemeNotes = "QF2";

            // unusedNotes having no value shows that the shared parameter is skipped whenever the
            // built-in one exists.
            Assert.That((builtInNotes.AsString(), unusedNotes.HasValue, sharedNotes.AsString()), Is.EqualTo(("QF1", false, "QF2")));
        }

        [Test]
        public void ChangesUnderTheUpdateLockAreQueuedInsteadOfWritten()
        {
            var (system, circuit) = CircuitWithTwoLamps();
            var trueLoad = system.get_Parameter(SytaDorSharedParameters.LoadTrue.Guid);
            // The lock is held through the whole calculation.
            UpdateLock.Lock();

            SytaDorController.ElectricalCalculator.CalculateAllLoads();

            // UpdateLockedElementPropertyNames replays the queue under 048's progress bar (WPF),
            // which cannot load here; the queue it replays is checked instead.
            Assert.That(trueLoad.HasValue, Is.False);
            // The queue maps each model element to a set of property names, so a property changed
            // twice is listed once.
            var queue = (IDictionary<Model.Interfaces.Common.IElement, HashSet<string>>)LockedQueue.GetValue(null);
            // SupersetOf allows other properties of the circuit to be queued as well.
            Assert.That(queue[circuit.PowerElectrical], Is.SupersetOf(new[] { "TrueLoad", "EstimateTrueLoad", "EstimateCurrent" }));
        }

        [Test]
        public void RenamedChangedAndDeletedLoadClassificationsAndDemandFactorsReachTheDocument()
        {
            // The demand factor and the classification share the name "Power"; revitOld has no
            // model counterpart and is only deleted.
            var revitPower = ElectricalDemandFactorDefinition.Create(_document, "Power");
            var revitSockets = ElectricalLoadClassification.Create(_document, "Power");
            revitSockets.DemandFactorId = revitPower.Id;
            var revitOld = ElectricalLoadClassification.Create(_document, "Old");
            // The model objects reuse the document ids, which is how the update controller finds
            // the elements to change.
            var power = ElectricalElementCreator.CreateElectricalDemandFactor(revitPower.Id.IntegerValue, "Power");
            var sockets = ElectricalElementCreator.CreateLoadClassification(revitSockets.Id.IntegerValue, "Power", power);
            ElectricalData.DemandFactors.Add(power);
            ElectricalData.LoadClassifications.Add(sockets);

            // As 041's window records them.
            sockets.Name = "Sockets";
            // A rename is recorded with the element id and the new name.
            ElementChangesController.AddRenamedElement(sockets.Id, "Sockets");
            power.CalculateOptions = DemandFactorOptions.LoadTablePerPortion;
            // The old values are cleared and replaced by two ranges: factor 1 from 0 to 3000 W and
            // 0.8 above 3000 W.
            power.Values.Clear();
            power.Values.Add(ElectricalElementCreator.CreateDemandFactorValue(1, 0, 3000));
            power.Values.Add(ElectricalElementCreator.CreateDemandFactorValue(0.8, 3000, double.PositiveInfinity));
            ElementChangesController.AddChangedElement(power.Id, typeof(SytaDorDemandFactor));
            // A deletion is recorded by the document element's integer id.
            ElementChangesController.AddDeletedElement(revitOld.Id.IntegerValue);

            SytaDorController.UpdateController.UpdateLoadClassification();

            Assert.That(revitSockets.Name, Is.EqualTo("Sockets"));
            Assert.That(_document.GetElement(revitOld.Id), Is.Null);
            // Load-table ranges are given in watts and kept in internal units.
            var watts3000 = UnitUtils.ConvertToInternalUnits(3000, UnitTypeId.Watts);
            Assert.That(revitPower.RuleType, Is.EqualTo(ElectricalDemandFactorRule.LoadTablePerPortion));
            Assert.That(revitPower.GetValues().Select(n => (n.MinRange, n.MaxRange, n.Factor)),
                Is.EqualTo(new[] { (0.0, watts3000, 1.0), (watts3000, double.PositiveInfinity, 0.8) }));
            // Afterwards the transaction is closed and the recorded changes are emptied.
            Assert.That(_document.IsModifiable || ElementChangesController.HasChanges, Is.False);
        }

        [Test]
        public void ACreatedLoadClassificationAndItsNewDemandFactorTakeTheDocumentIds()
        {
            // Ids -1 and -2 belong to no element of the document; the test checks that both are
            // replaced.
            var motorsFactor = ElectricalElementCreator.CreateElectricalDemandFactor(-1, "Motors", DemandFactorOptions.Constant,
                new List<IDemandFactorValue> { ElectricalElementCreator.CreateDemandFactorValue(0.7, 0, double.PositiveInfinity) });
            var motors = ElectricalElementCreator.CreateLoadClassification(-2, "Motors", motorsFactor);
            ElectricalData.DemandFactors.Add(motorsFactor);
            ElectricalData.LoadClassifications.Add(motors);
            // Creations are recorded with the interface type of the element.
            ElementChangesController.AddCreatedElement(motors.Id, typeof(ILoadClassification));
            ElementChangesController.AddCreatedElement(motorsFactor.Id, typeof(IDemandFactor));

            SytaDorController.UpdateController.UpdateLoadClassification();

            // Single() also fails if more than one definition was created.
            var revitFactor = new FilteredElementCollector(_document).OfCategory(BuiltInCategory.OST_ElectricalDemandFactorDefinitions)
                .Cast<ElectricalDemandFactorDefinition>().Single();
            var revitMotors = new FilteredElementCollector(_document).OfCategory(BuiltInCategory.OST_ElectricalLoadClassifications)
                .Cast<ElectricalLoadClassification>().Single();
            Assert.That((revitMotors.Name, revitMotors.DemandFactorId), Is.EqualTo(("Motors", revitFactor.Id)));
            Assert.That(revitFactor.GetValues().Single().Factor, Is.EqualTo(0.7));
            var appMotors = ElectricalData.LoadClassifications.Single();
            // Both model objects now carry the ids of the new document elements.
            Assert.That((appMotors.Id, appMotors.DemandFactor.Id), Is.EqualTo((revitMotors.Id.IntegerValue, revitFactor.Id.IntegerValue)));
            // The demand factor list holds the same object the classification refers to, not a
            // second copy.
            Assert.That(ElectricalData.DemandFactors.Single(), Is.SameAs(appMotors.DemandFactor));
        }

        /// <summary>
        /// A circuit of the project whose shared parameters the electrical manager's check bound.
        /// </summary>
        private (ElectricalSystem, IElectricalCircuit) CircuitWithTwoLamps()
        {
            // The check binds the shared parameters that the tests then look up with
            // get_Parameter.
            Assert.That(ElectricalManager.Check(_document), Is.True);
            var panelInstance = _document.AddElement(new FamilyInstance { Name = "P1" });
            // BaseEquipment ties the circuit to the panel instance.
            var system = _document.AddElement(new ElectricalSystem { SystemType = ElectricalSystemType.PowerCircuit, BaseEquipment = panelInstance });
            // The panel is three-phase at 400 V; the circuit below is single-phase at 230 V.
            var panel = ElectricalElementCreator.Create3phPowerPanel(panelInstance.Id.IntegerValue, "P1", new Point(), 400);
            ElectricalData.AddElectricalPanel(panel);
            var circuit = ElectricalElementCreator.CreatePowerElectricalCircuit(system.Id.IntegerValue, PhasesNumber.One, 230);
            panel.AddElectricalCircuit(circuit);
            ElectricalData.AddElectricalCircuit(circuit);
            // A quantity table: factor 1 for the 0 to 1 row and 0.5 for the 1 to 10 row, so a
            // count of two lamps falls in the 0.5 row.
            var lighting = ElectricalElementCreator.CreateLoadClassification(1, "Lighting",
                ElectricalElementCreator.CreateElectricalDemandFactor(1, "Lighting", DemandFactorOptions.QuantityTable, new List<IDemandFactorValue>
                {
                    ElectricalElementCreator.CreateDemandFactorValue(1, 0, 1),
                    ElectricalElementCreator.CreateDemandFactorValue(0.5, 1, 10)
                }));
            // Each lamp is linked four ways: to its classification, to the classification's list,
            // to ElectricalData and to the circuit.
            for (var i = 0; i < 2; i++)
            {
                // Every lamp is a new document element whose id the model element takes.
                var lamp = ElectricalElementCreator.CreatePowerElectricalElement(_document.AddElement(new FamilyInstance()).Id.IntegerValue,
                    "Lamp", new Point(), PhasesNumber.One, apparentLoad: 1150);
                lamp.PowerElectrical.LoadClassification = lighting;
                lighting.ElectricalElements.Add(lamp);
                ElectricalData.AddElectricalElement(lamp);
                circuit.AddElectricalElement(lamp);
            }
            return (system, circuit);
        }

        /// <summary>
        /// Adds a shared parameter named by its GUID string; storage defaults to Double.
        /// </summary>
        private static Parameter AddParameter(Element element, SharedParameterDefinition definition, ForgeTypeId unitTypeId = null,
            StorageType storageType = StorageType.Double)
        {
            var parameter = new Parameter(new ExternalDefinition(definition.Guid.ToString(), definition.Guid), storageType, unitTypeId);
            element.Parameters.Insert(parameter);
            return parameter;
        }
    }
}
