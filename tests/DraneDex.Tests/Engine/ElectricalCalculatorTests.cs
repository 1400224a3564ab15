using System.Linq;
using DraneDex.Controllers;
using DraneDex.Controllers.NonRevit;
using DraneDex.Helpers.Common;
using DraneDex.Model.Elements.Electrical;
using DraneDex.Model.Interfaces.Controllers;
using DraneDex.Model.Interfaces.Enums;
using DraneDex.Model.Interfaces.Enums.Devices;
using DraneDex.Model.Interfaces.Electrical.Enums;
using NUnit.Framework;

namespace DraneDex.Tests.Engine
{
    /// <summary>
    /// The engine as the add-in runs it without the host: SytaDorController built with
    /// NonRevitControllersFactory, on TestNetwork. Every item's voltage is its phase voltage, 230 V.
    /// </summary>
    [TestFixture]
    public class ElectricalCalculatorTests
    {
        private const double Tolerance = 1e-3;
        private TestNetwork _network;

        private static IElectricalCalculator Calculator => SytaDorController.ElectricalCalculator;

        [SetUp]
        public void SetUp()
        {
            StartConfiguration.IsRevitMode = false;
            SytaDorController.Create(new NonRevitControllersFactory(), null, nameof(ElectricalCalculatorTests));
            _network = new TestNetwork();
            Calculator.CalculateAllLoads();
            Calculator.CalculateAllCircuitsParameters();
        }

        [TearDown]
        public void TearDown() => ElectricalData.Destroy();

        [Test]
        public void LoadsPerPhaseApplyTheDemandFactorOfEachLoadClass()
        {
            // C1: two lamps → factor 0.5: 2300 W installed, 1150 W estimate.
            Assert.AreEqual(2300, _network.C1.PowerElectrical.TrueLoad, Tolerance);
            Assert.AreEqual(1150, _network.C1.PowerElectrical.EstimateTrueLoad, Tolerance);
            // P2: L1 = 1150 + 4600 + 6000 / 3 = 7750 W, L2 = L3 = 2000 W; 12900 W installed,
            // 11750 W estimate, demand factor 11750 / 12900 = 0.9109.
            var threePhases = _network.P2.PowerElectrical.ThreePhases;
            Assert.AreEqual(7750, threePhases.EstimateTrueLoad1, Tolerance);
            Assert.AreEqual(2000, threePhases.EstimateTrueLoad2, Tolerance);
            Assert.AreEqual(2000, threePhases.EstimateTrueLoad3, Tolerance);
            Assert.AreEqual(12900, _network.P2.PowerElectrical.TrueLoad, Tolerance);
            Assert.AreEqual(11750, _network.P2.PowerElectrical.EstimateTrueLoad, Tolerance);
            Assert.AreEqual(0.9109, _network.P2.PowerElectrical.DemandFactor, 1e-4);
            // The feeder carries what P2 carries.
            Assert.AreEqual(11750, _network.F1.PowerElectrical.EstimateTrueLoad, Tolerance);
        }

        [Test]
        public void EstimateCurrentsOfOneAndThreePhaseItems()
        {
            // One phase: I = P / U: C1 1150 / 230 = 5 A, C2 4600 / 230 = 20 A.
            Assert.AreEqual(5, _network.C1.PowerElectrical.EstimateCurrent, Tolerance);
            Assert.AreEqual(20, _network.C2.PowerElectrical.EstimateCurrent, Tolerance);
            // Three phases (230/400 V), I = P / (3 × 230 × cos): C3 6000 / 690 → 8.696 A; P2 per
            // phase L1 7750 / 230 → 33.696 A, L2 = L3 8.696 A; the item's current is the largest.
            Assert.AreEqual(8.696, _network.C3.PowerElectrical.EstimateCurrent, Tolerance);
            var threePhases = _network.P2.PowerElectrical.ThreePhases;
            Assert.AreEqual(33.696, threePhases.EstimateCurrent1, Tolerance);
            Assert.AreEqual(8.696, threePhases.EstimateCurrent2, Tolerance);
            Assert.AreEqual(33.696, _network.P2.PowerElectrical.EstimateCurrent, Tolerance);
            // Asymmetry (max − min) / max = (7750 − 2000) / 7750 = 0.742.
            Assert.AreEqual(0.742, Calculator.GetAsymmetry(threePhases), Tolerance);
        }

        [Test]
        public void VoltageDropAddsUpAlongTheChain()
        {
            // F1, of the phase voltage: 33.696 A × 0.1 Ohm = 3.370 V = 1.465 % of 230 V, which P2
            // takes over.
            Assert.AreEqual(3.370, _network.F1.PowerElectrical.VoltageDrop, Tolerance);
            Assert.AreEqual(3.370, _network.P2.PowerElectrical.VoltageDrop, Tolerance);
            // C1 (far end): 2 × 5 A × 0.2 Ohm = 2 V, plus 1.465 % of 230 V = 3.370 V → 5.370 V.
            Assert.AreEqual(5.370, _network.C1.PowerElectrical.VoltageDrop, Tolerance);
            // C3: 8.696 A × 0.2 Ohm = 1.739 V, plus 3.370 V → 5.109 V.
            Assert.AreEqual(5.109, _network.C3.PowerElectrical.VoltageDrop, Tolerance);
        }

        [Test]
        public void ShortCircuitCurrentsFollowTheLoopImpedance()
        {
            // F1: R1 = 50 m × 2 mOhm = 0.1 Ohm, R0 = 0.4 Ohm; Ik3 = 230 / 0.1 = 2300 A,
            // Ik1 = 3 × 230 / (2 × 0.1 + 0.4) = 1150 A.
            Assert.AreEqual(2300, _network.F1.PowerElectrical.ShortCurrent3, Tolerance);
            Assert.AreEqual(1150, _network.F1.PowerElectrical.ShortCurrent1, Tolerance);
            // C2 adds 15 m × 10 mOhm: R1 = 0.25, R0 = 1.0; Ik3 = 230 / 0.25 = 920 A,
            // Ik1 = 3 × 230 / 1.5 = 460 A.
            Assert.AreEqual(920, _network.C2.PowerElectrical.ShortCurrent3, Tolerance);
            Assert.AreEqual(460, _network.C2.PowerElectrical.ShortCurrent1, Tolerance);
        }

        [Test]
        public void DesignTemperatureOfTheSettingsRaisesCableResistance()
        {
            // R × (1 + 0.004 × (70 − 20)) = 1.2 R: F1 0.12 Ohm, Ik3 = 230 / 0.12 = 1916.7 A.
            SytaDorController.ElectricalSettings.DesignTemperature = 70;
            try
            {
                Assert.AreEqual(0.12, _network.F1.PowerElectrical.ResistanceReactance.TotalR1, Tolerance);
                Assert.AreEqual(1916.667, _network.F1.PowerElectrical.ShortCurrent3, Tolerance);

                // The next command's calculator takes the temperature from the settings.
                SetUp();
                Assert.AreEqual(0.12, _network.F1.PowerElectrical.ResistanceReactance.TotalR1, Tolerance);
            }
            finally
            {
                SytaDorController.ElectricalSettings.DesignTemperature = 20;
            }
        }

        [Test]
        public void TrippingCurrentOfCurveBreakerIsCurveFactorTimesRatedCurrent()
        {
            // C16: 10 × 16 = 160 A; C50: 10 × 50 = 500 A.
            Assert.AreEqual(160, Calculator.GetTrippingCurrent(_network.C1.Devices.CircuitBreaker), Tolerance);
            Assert.AreEqual(500, Calculator.GetTrippingCurrent(_network.F1.Devices.CircuitBreaker), Tolerance);
        }

        [Test]
        public void RebalanceByLoadMovesCircuitsToTheLeastLoadedPhase()
        {
            // Asymmetry 0.742 > 0.15. C3 gives 2000 W a phase; the largest one-phase circuit
            // first: C2 (4600) → L1 = 6600, then C1 (1150) → L2 = 3150; L3 stays 2000.
            Calculator.RebalanceLoad(_network.P2, RebalanceLoadMode.ByLoad, 0.15);

            Assert.AreEqual(Phase.L1, _network.C2.PowerElectrical.Phase);
            Assert.AreEqual(Phase.L2, _network.C1.PowerElectrical.Phase);
            var threePhases = _network.P2.PowerElectrical.ThreePhases;
            Assert.AreEqual(6600, threePhases.EstimateTrueLoad1, Tolerance);
            Assert.AreEqual(3150, threePhases.EstimateTrueLoad2, Tolerance);
            Assert.AreEqual(2000, threePhases.EstimateTrueLoad3, Tolerance);
        }

        [Test]
        public void OverloadRaisesCableBreakerAndVoltageDropWarningsAndRelievingClearsThem()
        {
            Assert.IsEmpty(SytaDorController.WarningsController.Warnings);

            // Sockets 6900 VA: C2 30 A > cable 0.65 × 40 = 26 A and > breaker 25 A. P2 L1 =
            // 10050 W → 43.696 A, F1 drop 43.696 × 0.1 = 4.370 V = 1.900 %; C2 drop
            // 2 × 30 × 0.15 = 9 V + 4.370 V → 13.370 V = 5.8 % > 5 %.
            SetSocketsLoad(6900);
            Assert.AreEqual(13.370, _network.C2.PowerElectrical.VoltageDrop, Tolerance);
            CollectionAssert.AreEquivalent(
                new[] { WarningType.CurrentIsMoreThenCableCurrent, WarningType.CurrentIsMoreThenCircuitBreakerCurrent, WarningType.VoltageDropIsHigh },
                SytaDorController.WarningsController.Warnings.Where(n => n.Id == _network.C2.Id).Select(n => n.WarningType));

            SetSocketsLoad(4600);
            Assert.IsEmpty(SytaDorController.WarningsController.Warnings);
        }

        private void SetSocketsLoad(double apparentLoad)
        {
            _network.Sockets.PowerElectrical.ElementApparentLoad = apparentLoad;
            Calculator.CalculateParentLoads(_network.Sockets.PowerElectrical);
            Calculator.CalculateAllCircuitsParameters();
        }
    }
}
