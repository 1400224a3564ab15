/*
 * Tests power electrical circuits in two ways. One builds a single circuit from module counts
 * through DevicesModel and counts its device instances. The other walks every circuit in
 * ElectricalData and checks that each circuit's first element has a load classification listed on
 * the circuit. SetUp must run first, because TearDown disposes the controller instance and
 * destroys ElectricalData after every test.
 */
using NUnit.Framework;
using DraneDex.Model.Elements.Electrical;
using DraneDex.Model.Elements.Tests.Electrical.TestModels;
using DraneDex.ServicePrograms.Logger;
using System.Linq;
using DraneDex.Controllers;
using DraneDex.Helpers.Common;
using DraneDex.Model.Elements.Tests.Stubs;

namespace DraneDex.Model.Elements.Tests.Electrical
{
    [TestFixture]
    public class AbstractPowerElectricalCircuitTests
    {
        /// <summary>
        /// SytaDorController is a process-wide singleton: it is created once with the stub factory
        /// and reused, while the test system is rebuilt before every test so each test starts from
        /// the same fixture data.
        /// </summary>
        [SetUp]
        public void SetUp()
        {
            // Routes Logger.Debug output to the console so the dumps below show up in the test
            // runner's output.
            Logger.IsWriteToConsole = true;
            if (!SytaDorController.IsCreated)
                SytaDorController.Create(new StubControllersFactory(), null, GetType().Name);
            TestSystem.CreateTestSystem();
        }

        [TearDown]
        public void TearDown()
        {
            // Disposing the controller and then destroying ElectricalData clears the state of this
            // test; the next SetUp's CreateTestSystem builds the fixture data again.
            SytaDorController.Instance.Dispose();
            // The global:: prefix makes the name resolve from the root namespace instead of
            // relative to the enclosing Tests namespace.
            global::DraneDex.Model.Elements.Electrical.ElectricalData.Destroy();
        }

        /// <summary>
        /// Arguments are the module counts for the circuit breaker, additional and auxiliary
        /// devices. In these cases the breaker alone gives 1 device, and each nonzero additional or
        /// auxiliary count adds one more: (8, 2, 2) gives 3.
        /// </summary>
        [Test]
        [TestCase(5, 0, 0, 1)]
        [TestCase(8, 0, 1, 2)]
        [TestCase(8, 2, 0, 2)]
        [TestCase(8, 2, 2, 3)]
        public void AllDeviceInstancesTest(int moduledNumberOfCircuitBreaker, int modulesNumberOfAdditional, int modulesNumberOfAuxiliary, 
            int expectedNumberOfDevices)
        {
            var electricalCircuit = DevicesModel.CreateTestPowerElectricalCircuit(moduledNumberOfCircuitBreaker, modulesNumberOfAdditional, modulesNumberOfAuxiliary);
            // ToList materializes the sequence once, so the logging, the emptiness check and Count
            // all see the same items.
            var allDeviceInstances = electricalCircuit.Devices.AllDeviceInstances.ToList();
            Logger.Debug("allDeviceInstances" + allDeviceInstances.EnumerableToString("\n\t"));
            Assert.IsNotNull(allDeviceInstances);
            Assert.IsNotEmpty(allDeviceInstances);
            Assert.AreEqual(allDeviceInstances.Count, expectedNumberOfDevices);
        }

        [Test]
        public void LoadClassificationTest()
        {
            // Dumps every known load classification as "[Id] Name" so that a failure below can be
            // matched against the available ids.
            Logger.Debug("LoadClassifications: " + ElectricalData.LoadClassifications.Select(n => $"[{n.Id}] {n.Name}").EnumerableToString("\n\t"));
            Logger.Debug();
            foreach (var item in ElectricalData.ElectricalCircuits)
            {
                // Every circuit the test system creates must be a power circuit, so any non-power
                // circuit fails the test immediately.
                if (!item.IsPower)
                    Assert.Fail();
                // Only the first element is checked. A circuit with no elements yields null here,
                // and that fails the IsNotNull assertion below.
                var electricalElement = item.ElectricalElements.FirstOrDefault();
                Logger.Debug();
                Logger.Debug($"\tElectricalCircuit [{item.Id}] -> {string.Join(",", item.PowerElectrical.LoadClassifications)}");
                Logger.Debug("\t" + item.ElectricalElements.Select(e => $"[{e.Id}] -> {e.PowerElectrical?.LoadClassification}").EnumerableToString("\n\t"));
                Assert.IsNotNull(electricalElement);
                Assert.IsNotNull(electricalElement.PowerElectrical.LoadClassification);
                // The element's classification must be one of the classifications collected on its
                // circuit's PowerElectrical.
                Assert.Contains(electricalElement.PowerElectrical.LoadClassification, item.PowerElectrical.LoadClassifications);
            }
        }
    }
}
