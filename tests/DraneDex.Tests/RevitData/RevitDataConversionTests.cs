/*
 * Reads an in-memory Revit electrical document into the ElectricalData model through the base
 * class's Convert, then checks the result: circuits, loads, panels with their tree and phases,
 * levels, transformer voltages, demand factors and load classifications. Some tests change the
 * document before converting, by deleting a level, turning P2 into a transformer or entering a
 * circuit phase, so the converter takes another branch. Others go on to the calculator or to
 * equipment selection after conversion. All of them depend on the static SytaDorController and
 * ElectricalData state that the base class sets up before each test and destroys after it.
 */
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;
using DraneDex.Controllers;
using DraneDex.Controllers.Locker;
using DraneDex.Helpers.Common;
using DraneDex.Helpers.Revit.SharedParameters;
using DraneDex.Model.Elements.Electrical;
using DraneDex.Model.Interfaces.Devices;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Controllers;
using DraneDex.Model.Interfaces.Electrical.Enums;
using DraneDex.RevitManager.DataConverters.Common;
using DraneDex.RevitManager.DataConverters.Electrical;
using DraneDex.RevitManagers.Controllers;
using DraneDex.RevitManagers.SharedParameters.SharedParametersChecking;
using DraneDex.Tests.Devices;
using NUnit.Framework;

namespace DraneDex.Tests.RevitData
{
    /// <summary>
    /// 024's reading of a stand-in document into the model. The builders' ConvertData and the
    /// batch circuit conversion open 048's progress bar (WPF), so the steps beneath it run here:
    /// demand factors and load classifications, each circuit through ElectricalConverter, then the
    /// builder's own panel step (panels, their tree and phases).
    /// </summary>
    [TestFixture]
    public class RevitDataConversionTests : RevitDocumentTestBase
    {
        /// <summary>
        /// With this override, SetUp hands the host-side ControllersFactory to
        /// SytaDorController.Create in place of the base class's NonRevitControllersFactory.
        /// ElectricalManager.Check and the calculator then run with the host's services.
        /// </summary>
        protected override IControllersFactory ControllersFactory => new ControllersFactory();

        [Test]
        public void CircuitsAndPanelsAreReadWithTheirParametersTheirTreeAndPhases()
        {
            Convert();

            var circuits = ElectricalData.ElectricalCircuits;
            // The order matters as well as the members: C1, C2, CP2, C3. Because of it,
            // circuits[0] below is C1 and the phase list at the end of this test lines up with
            // these four circuits.
            Assert.That(circuits.Select(n => n.Id), Is.EqualTo(new[] { Document.C1, Document.C2, Document.CP2, Document.C3 }.Select(n => n.Id.IntegerValue)));
            var c1 = circuits[0];
            Assert.That((c1.CircuitNumber, c1.CircuitDesignation, c1.PowerElectrical.PhasesNumber), Is.EqualTo(("1", "Gr1", PhasesNumber.One)));
            // Voltage is a double, so it is compared within a tolerance rather than exactly.
            Assert.That(c1.PowerElectrical.Voltage, Is.EqualTo(230).Within(1e-6));
            var d1 = c1.ElectricalElements.Single();
            // The load's id and its X and Y position are checked together in one tuple: D1 must
            // sit at (10, 2).
            Assert.That((d1.Id, d1.Point.X, d1.Point.Y), Is.EqualTo((Document.D1.Id.IntegerValue, 10.0, 2.0)));
            Assert.That(d1.PowerElectrical.ElementApparentLoad, Is.EqualTo(1000).Within(1e-6));
            Assert.That((d1.PowerElectrical.ElementPowerFactor, d1.PowerElectrical.LoadClassification.Name), Is.EqualTo((0.9, "Lighting")));

            var p1 = ElectricalData.GetElectricalPanel(Document.P1.Id.IntegerValue);
            var p2 = ElectricalData.GetElectricalPanel(Document.P2.Id.IntegerValue);
            // Only P1 counts as a first panel for power circuits. P2 hangs below it through the
            // feeder CP2, so P2 must not appear in this list.
            Assert.That(ElectricalData.GetFirstElectricalPanels(SytaDorElectricalSystemType.PowerCircuit), Is.EqualTo(new[] { p1 }));
            // P2's ElectricalPanel is its supplying panel, P1. P1 holds three circuits: C1, C2 and
            // the feeder CP2.
            Assert.That((p1.PowerElectrical.PhasesNumber, p2.ElectricalPanel, p1.ElectricalCircuits.Count), Is.EqualTo((PhasesNumber.Three, p1, 3)));
            // The node tree mirrors the supply chain: P2's node is the only child of P1's node.
            Assert.That(p1.Node.Children, Is.EqualTo(new[] { p2.Node }));
            // A single-phase circuit without a phase in the document reports L1; C2 keeps its L3.
            Assert.That(circuits.Select(n => n.PowerElectrical.Phase), Is.EqualTo(new[] { Phase.L1, Phase.L3, Phase.L123, Phase.L1 }));
        }

        [Test]
        public void ALoadWithoutALevelTakesTheLevelItStandsOn()
        {
            // D4 stands on level 3 with no level of its own; both levels are in the building data.
            var level3 = Level.Create(Document.Document, 3);
            // SetUp built the building data before level 3 existed, so it is rebuilt here; without
            // the rebuild, level 3 could not be found for D4.
            SytaDorController.BuildingData = new BuildingDataConverter().Create();
            var d4 = Document.AddLoad("D4", new XYZ(12, 2, 3), Document.C1);
            // Clearing D4's level forces the converter to fall back to the level at D4's height of
            // 3.
            d4.LevelId = ElementId.InvalidElementId;

            Convert();

            Assert.That(ElectricalData.GetElectricalElement(d4.Id.IntegerValue).Level.Id, Is.EqualTo(level3.Id.IntegerValue));
        }

        [Test]
        public void ALoadWhoseLevelIsNotFoundIsStillReadWithoutALevel()
        {
            // The level is removed before conversion so the load's level cannot be found.
            // Conversion must still go on and produce the load, just with no level.
            Document.Document.Delete(Document.Level.Id);

            Convert();

            var d1 = ElectricalData.GetElectricalElement(Document.D1.Id.IntegerValue);
            // The null-conditional turns a missing element into an assertion failure instead of a
            // NullReferenceException.
            Assert.That(d1?.Name, Is.EqualTo("D1"));
            Assert.That(d1.Level, Is.Null);
        }

        [Test]
        public void ATransformerToASystemWithOnlyALineToLineVoltageIsReadWithItsPhaseVoltage()
        {
            // P2's distribution system becomes the 400 V system, which has only a line-to-line
            // voltage. The transformer's secondary voltage must therefore be derived from it: 400
            // / √3 ≈ 230.94 V.
            SetP2Parameter(BuiltInParameter.RBS_ELEC_DISTRIBUTION_SYSTEM, TransformerP2AndThreeWireSystem().Id);

            Convert();

            var transformer = ElectricalData.GetElectricalPanel(Document.P2.Id.IntegerValue)?.PowerElectricalPanel.ElectricalTransformer;
            Assert.That(transformer?.SecondaryVoltage, Is.EqualTo(400 / System.Math.Sqrt(3)).Within(1e-6));
        }

        [Test]
        public void CircuitsOfATransformerToASystemWithoutALineToGroundVoltageTakeTheVoltageOfItsOwnSystem()
        {
            // Here the same 400 V system is set as P2's secondary distribution system instead.
            // C3's voltage must not be derived from it; it is expected to stay 230 V.
            SetP2Parameter(BuiltInParameter.RBS_ELEC_SECONDARY_DIST_SYS, TransformerP2AndThreeWireSystem().Id);

            Convert();

            // P2's own system is the 230/400 V one.
            Assert.That(ElectricalData.GetElectricalCircuit(Document.C3.Id.IntegerValue)?.PowerElectrical.Voltage, Is.EqualTo(230).Within(1e-6));
        }

        [Test]
        public void APhaseEnteredOnACircuitIsReadAndKeptWhenTheResultsAreWrittenBack()
        {
            // The electrical manager's check binds the circuit's phase parameter from the shared
            // parameter file; the user enters L2 (code 2) on C1.
            Assert.That(ElectricalManager.Check(Document.Document), Is.True);
            var phase = Document.C1.get_Parameter(SytaDorSharedParameters.Circuit_Phase.Guid);
            // The phase code is entered before conversion, so Convert has to read it from the
            // parameter.
            phase.Set(2);
            // Conversion runs between Lock and Unlock. IsRevitMode is switched on only afterwards,
            // so the calculation that follows runs in host mode; in that mode the results are
            // written back to the document.
            UpdateLock.Lock();
            Convert();
            UpdateLock.Unlock();
            StartConfiguration.IsRevitMode = true;

            SytaDorController.ElectricalCalculator.CalculateAllLoads();

            // D1's 900 W land on P1's L2 beside D2 on L3 and D3 (through P2) on L1, and the
            // parameter still holds 2.
            var p1 = ElectricalData.GetElectricalPanel(Document.P1.Id.IntegerValue);
            // The circuit is read back after the calculation, so its L2 must have survived both
            // conversion and calculation.
            Assert.That(ElectricalData.GetElectricalCircuit(Document.C1.Id.IntegerValue).PowerElectrical.Phase, Is.EqualTo(Phase.L2));
            var phases = p1.PowerElectrical.ThreePhases;
            // Each phase totals 900 W. This shows D1's load moved to L2 instead of sitting on the
            // default L1 next to D3.
            Assert.That(new[] { phases.EstimateTrueLoad1, phases.EstimateTrueLoad2, phases.EstimateTrueLoad3 }, Is.EqualTo(new[] { 900.0, 900.0, 900.0 }).Within(1e-6));
            // The Parameter object fetched before conversion is read again after the calculation.
            // Writing the results back must not have replaced the entered code.
            Assert.That(phase.AsInteger(), Is.EqualTo(2));
        }

        [Test]
        public void ConvertedCircuitsTakeTheClassOfTheirElementsAndGetABreakerAndCable()
        {
            Convert();
            // Loads are calculated before circuit parameters. The classification checked below,
            // and the current used in selection, come after both steps.
            SytaDorController.ElectricalCalculator.CalculateAllLoads();
            SytaDorController.ElectricalCalculator.CalculateAllCircuitsParameters();

            // C1 feeds D1, the feeder CP2 feeds D3 below P2: all lighting.
            var c1 = ElectricalData.GetElectricalCircuit(Document.C1.Id.IntegerValue);
            var cp2 = ElectricalData.GetElectricalCircuit(Document.CP2.Id.IntegerValue);
            Assert.That((c1.PowerElectrical.LoadClassification?.Name, cp2.PowerElectrical.LoadClassification?.Name), Is.EqualTo(("Lighting", "Lighting")));
            // 1000 VA at cos 0.9 on 230 V: 4.35 A → 1P C10 and 3×1.5.
            EquipmentSelectionTests.Select(c1);
            var cable = (IPowerCable)c1.Devices.Cable;
            // The breaker's part number, the cable's core count and its cross-section are checked
            // together in one tuple.
            Assert.That((c1.Devices.CircuitBreaker?.Product.PartNr, cable?.Cores, cable?.SectionCore), Is.EqualTo(("A9F79110", 3, 1.5)));
        }

        [Test]
        public void DemandFactorsAndLoadClassificationsAreReadFromTheDocument()
        {
            // These two creators are called without Convert, so ElectricalData holds only demand
            // factors and load classifications, with no circuits or panels.
            ElectricalData.DemandFactors.AddRange(ElectricalConverter.CreateDemandFactors());
            ElectricalData.LoadClassifications.AddRange(ElectricalConverter.CreateLoadClassifications());

            // Single fails unless the document yields exactly one demand factor.
            var demandFactor = ElectricalData.DemandFactors.Single();
            Assert.That((demandFactor.Id, demandFactor.Name, demandFactor.CalculateOptions),
                Is.EqualTo((Document.DemandFactor.Id.IntegerValue, "Load table", DemandFactorOptions.LoadTable)));
            // Load-table bands are read in watts; the open upper band stays infinite.
            Assert.That(demandFactor.Values.Select(n => (n.MinRange, n.MaxRange, n.Factor)),
                Is.EqualTo(new[] { (0.0, 10000.0, 1.0), (10000.0, double.PositiveInfinity, 0.5) }).Within(1e-6));
            var loadClassification = ElectricalData.LoadClassifications.Single();
            // The classification must refer to a demand factor equal to the one read above.
            Assert.That((loadClassification.Name, loadClassification.DemandFactor), Is.EqualTo(("Lighting", demandFactor)));
        }

        /// <summary>
        /// P2 made a transformer, and a 400 V three-wire system, which has no line-to-ground voltage.
        /// </summary>
        private DistributionSysType TransformerP2AndThreeWireSystem()
        {
            var document = Document.Document;
            var voltage = document.AddElement(new VoltageType { Name = "400" });
            var value = new Parameter(new InternalDefinition("Voltage", BuiltInParameter.RBE_VOLTAGE_VALUE), StorageType.Double);
            // Revit parameters store internal units, so the 400 V value is converted before it is
            // set.
            value.Set(UnitUtils.ConvertToInternalUnits(400, UnitTypeId.Volts));
            voltage.Parameters.Insert(value);
            var family = document.AddElement(new Family { Name = "Transformer", FamilyCategory = Document.P2.Symbol.Category });
            var partType = new Parameter(new InternalDefinition("Part Type", BuiltInParameter.FAMILY_CONTENT_PART_TYPE), StorageType.Integer);
            // The family's part type is set to Transformer; this is how P2 becomes a transformer
            // once its symbol switches below.
            partType.Set((int)PartType.Transformer);
            family.Parameters.Insert(partType);
            var symbol = document.AddElement(new FamilySymbol { Name = "Transformer", Category = family.FamilyCategory });
            symbol.Family = family;
            // P2 takes the transformer symbol; this must happen before Convert runs.
            Document.P2.Symbol = symbol;
            // Only VoltageLineToLine is set on the new system; the line-to-ground voltage stays
            // unset.
            return document.AddElement(new DistributionSysType { Name = "400", ElectricalPhase = ElectricalPhase.ThreePhase, VoltageLineToLine = voltage });
        }

        private void SetP2Parameter(BuiltInParameter builtInParameter, ElementId value)
        {
            // The parameter is named after the enum value and stores an ElementId. It is inserted
            // on P2 so the converter reads it as that built-in parameter.
            var parameter = new Parameter(new InternalDefinition(builtInParameter.ToString(), builtInParameter), StorageType.ElementId);
            parameter.Set(value);
            Document.P2.Parameters.Insert(parameter);
        }
    }
}
