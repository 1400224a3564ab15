using System.IO;
using System.Reflection;
using DraneDex.Controllers;
using DraneDex.Controllers.DevicesManager;
using DraneDex.Controllers.NonRevit;
using DraneDex.DevicesDataBase.Context;
using DraneDex.DevicesDataBase.Controller;
using DraneDex.Helpers.Common;
using DraneDex.Model.Elements.Electrical;
using DraneDex.Model.Interfaces.Devices;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Tests.Engine;
using NUnit.Framework;

namespace DraneDex.Tests.Devices
{
    /// <summary>
    /// Selection for one circuit as ElectricalEquipmentSelector runs it when assemblies can't load:
    /// CircuitDeviceSelector.SelectAndHostDevicesOfPowerElectricalCircuit (internal), then the
    /// circuit's calculation. The selector's public methods drive a WPF progress bar, so they
    /// don't run here. Default load-class settings: no breaker or cable model (the first
    /// catalogue model that brackets the current, and ВВГнг(А)-LS), neutral core; reducing
    /// factor 0.65; allowed deviation 0.2, so a breaker must carry I / 0.8.
    /// </summary>
    [TestFixture]
    public class EquipmentSelectionTests
    {
        private DevicesController _devicesController;
        private TestNetwork _network;

        [SetUp]
        public void SetUp()
        {
            DevicesSchemeSetting.ConnectionString = DevicesSchemeSetting.DefaultConnectionString;
            _devicesController = new DevicesController();
            StartConfiguration.IsRevitMode = false;
            SytaDorController.Create(new NonRevitControllersFactory(), _devicesController, nameof(EquipmentSelectionTests));
            SytaDorController.ElectricalSettings.CircuitBreakerDeviation = 0.2;
            _network = new TestNetwork();
            // Each circuit is given the load class of its loads, as the user sets it.
            foreach (var circuit in new[] {_network.C1, _network.C2, _network.C3})
                circuit.PowerElectrical.SetManualLoadClassification(circuit.ElectricalElements[0].PowerElectrical.LoadClassification);
        }

        [TearDown]
        public void TearDown()
        {
            ElectricalData.Destroy();
            _devicesController.Dispose();
            File.Delete(Path.Combine(AssemblyHelper.ExecutingAssemblyDirectory, "ElectricalSettings.json"));
        }

        [Test]
        public void EachCircuitGetsTheBreakerAndCableItsCurrentCurveAndDeviationCallFor()
        {
            _network.C1.PowerElectrical.LoadClassification.LoadClassificationSettings.LoadClassSettingVariant1
                .CircuitBreakerSettingInstance.CircuitBreakerSetting.Curve = SytaDorController.DevicesManager.GetCurve("B");
            Calculate();

            // The cable is sized for the smallest iC60N rating ≥ I / 0.8 (divided by 0.65), then the
            // largest rating of the poles and curve that the cable's 0.65 × Iperm allows is taken.
            // C1: 5 / 0.8 = 6.25 → 10 A → 15.4 A: 3×1.5 (19 A) → ≤ 12.35 A: 1P B10 (curve B set).
            Select(_network.C1);
            AssertSelection(_network.C1, "A9F78110", 3, 1.5);
            // C3: 8.70 / 0.8 = 10.9 → 16 A → 24.6 A: 5×2.5 (25 A) → ≤ 16.25 A: 3P C16 (without the
            // deviation 10 A → 5×1.5 → 3P C10).
            Select(_network.C3);
            AssertSelection(_network.C3, "A9F79316", 5, 2.5);
        }

        [Test]
        public void ACircuitAboveTheThirdVariantsCurrentTakesTheThirdVariant()
        {
            var settings = _network.C1.PowerElectrical.LoadClassification.LoadClassificationSettings;
            settings.LoadClassSettingVariant1.VariantCurrent = 1;
            settings.LoadClassSettingVariant2.VariantCurrent = 2;
            settings.LoadClassSettingVariant3.VariantCurrent = 3;
            settings.LoadClassSettingVariant3.CircuitBreakerSettingInstance.CircuitBreakerSetting.Curve = SytaDorController.DevicesManager.GetCurve("B");
            Calculate();

            // C1: 6.25 A is above all three limits, so the third variant's curve B gives 1P B10.
            Select(_network.C1);
            AssertSelection(_network.C1, "A9F78110", 3, 1.5);
        }

        [Test]
        public void ACircuitNoCatalogueBreakerCanProtectIsWarnedAndKeepsItsDevices()
        {
            // 100 kVA on one phase: 434.8 / 0.8 = 543.5 A, above every seeded rating (NSX: 250 A).
            _network.Sockets.PowerElectrical.ElementApparentLoad = 100000;
            Calculate();

            Select(_network.C2);

            Assert.That(_network.C2.ElectricalWarnings.IsWarningCircuitBreaker, Is.True);
            Assert.That(_network.C2.ElectricalWarnings.IsWarningCable, Is.True);
            Assert.That(_network.C2.Devices.CircuitBreaker.RatedCurrent, Is.EqualTo(25));
        }

        [Test]
        public void ACircuitOneCableCannotFeedGetsTwoParallelCablesAndABreaker()
        {
            // 75 kVA on three phases: 108.7 A, no deviation → C120 125 A → 125 / 0.65 = 192.3 A,
            // more than any one 5-core cable: two of 96.2 A each.
            SytaDorController.ElectricalSettings.CircuitBreakerDeviation = 0;
            SetMotorLoad(75000);
            Calculate();

            Select(_network.C3);

            var cable = (IPowerCable)_network.C3.Devices.Cable;
            Assert.That((_network.C3.Devices.CablesCount, cable.Cores, cable.SectionCore), Is.EqualTo((2, 5, 35.0)));
            Assert.That(_network.C3.Devices.CircuitBreaker.RatedCurrent, Is.EqualTo(125));
        }

        [Test]
        public void ACircuitOf160AOrMoreGetsAnNsxBreakerWithItsTripUnit()
        {
            // 100 kVA on three phases: 144.9 / 0.8 = 181.2 A, above C120's 125 A and NSX160:
            // NSX250 → 250 / 0.65 = 384.6 A, three parallel cables.
            SetMotorLoad(100000);
            Calculate();

            Select(_network.C3);

            // TM250D at its default Isd: 10 × In.
            var circuitBreaker = _network.C3.Devices.CircuitBreakerInstance;
            Assert.That(circuitBreaker.SwitchDisconnector.Product.Type, Is.EqualTo("NSX250F"));
            Assert.That(circuitBreaker.TripUnitInstance?.TripUnit.ModelAsString, Is.EqualTo("TM-D 250"));
            Assert.That(circuitBreaker.TripUnitInstance.Isd, Is.EqualTo(2500));
        }

        private void SetMotorLoad(double apparentLoad)
        {
            var threePhases = _network.C3.ElectricalElements[0].PowerElectrical.ThreePhases;
            threePhases.ElementApparentLoad1 = threePhases.ElementApparentLoad2 = threePhases.ElementApparentLoad3 = apparentLoad / 3;
        }

        private static void Calculate()
        {
            SytaDorController.ElectricalCalculator.CalculateAllLoads();
            SytaDorController.ElectricalCalculator.CalculateAllCircuitsParameters();
        }

        internal static void Select(IElectricalCircuit circuit)
        {
            typeof(ElectricalEquipmentSelector).Assembly.GetType("DraneDex.Controllers.DevicesManager.Selectors.CircuitDeviceSelector")
                .GetMethod("SelectAndHostDevicesOfPowerElectricalCircuit", BindingFlags.NonPublic | BindingFlags.Static)
                .Invoke(null, new object[] {circuit});
            SytaDorController.ElectricalCalculator.CalculateCircuitParameters(circuit.PowerElectrical.ResistanceReactance);
        }

        private static void AssertSelection(IElectricalCircuit circuit, string partNr, int cores, double section)
        {
            var cable = (IPowerCable)circuit.Devices.Cable;
            Assert.That(circuit.Devices.CircuitBreaker.Product.PartNr, Is.EqualTo(partNr));
            Assert.That(cable.Product.ProductModel.Name, Is.EqualTo("ВВГнг(А)-LS"));
            Assert.That((cable.Cores, cable.SectionCore), Is.EqualTo((cores, section)));
            Assert.That(circuit.ElectricalWarnings.IsWarningCircuitBreaker, Is.False);
        }
    }
}
