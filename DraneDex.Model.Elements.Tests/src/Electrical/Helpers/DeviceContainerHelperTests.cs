/*
 * Checks how a circuit's device container totals its Mm9 modules. Each test builds a test power
 * circuit with given module counts for its circuit breaker, additional devices and auxiliary
 * devices, then compares GetAllModulesNumber with the expected sum. SetUp and TearDown build and
 * dispose the shared controller and electrical data around every test, so each test starts from a
 * fresh test system.
 */
using System.Collections.Generic;
using DraneDex.Controllers;
using DraneDex.Model.Elements.Devices;
using DraneDex.Model.Elements.Devices.ConcreteDevices.AdditionalPowerDevices;
using DraneDex.Model.Interfaces.Devices;
using DraneDex.Model.Elements.Electrical.Helpers;
using DraneDex.Model.Elements.Electrical;
using DraneDex.Model.Interfaces.Enums.Devices;
using DraneDex.Model.Elements.Tests.Electrical.TestModels;
using DraneDex.Model.Elements.Tests.Stubs;
using DraneDex.ServicePrograms.Logger;
using NUnit.Framework;

namespace DraneDex.Model.Elements.Tests.Electrical.Helpers
{
    [TestFixture]
    public class DeviceContainerHelperTests
    {
        #region SetUp
        [SetUp]
        public void SetUp()
        {
            Logger.IsWriteToConsole = true;

            // The controller is a shared instance; it is created only when missing, since TearDown
            // disposes it after every test.
            if (!SytaDorController.IsCreated)
                SytaDorController.Create(new StubControllersFactory(), null, GetType().Name);

            // The test system is built after the controller exists, on every test.
            TestSystem.CreateTestSystem();
        }
        
        [TearDown]
        public void TearDown()
        {
            SytaDorController.Instance.Dispose();
            // The electrical data is destroyed along with the controller, so no circuit state
            // carries over into the next test.
            global::DraneDex.Model.Elements.Electrical.ElectricalData.Destroy();
        }
        #endregion // SetUp
        
        /// <summary>
        /// The cases trace as 5+0+0=5, 8+0+1=9, 8+2+0=10 and 8+2+2=12, with one case of each kind
        /// of device being nonzero.
        /// </summary>
        [Test]
        [TestCase(5, 0, 0)]
        [TestCase(8, 0, 1)]
        [TestCase(8, 2, 0)]
        [TestCase(8, 2, 2)]
        public void GetAllModulesNumberTest(int moduledNumberOfCircuitBreaker, int modulesNumberOfAdditional, int modulesNumberOfAuxiliary)
        {
            // Each case puts given module counts on the breaker, additional and auxiliary devices,
            // e.g. 8, 2, 2 should give 12.
            var electricalCircuit = DevicesModel.CreateTestPowerElectricalCircuit(
                moduledNumberOfCircuitBreaker, modulesNumberOfAdditional, modulesNumberOfAuxiliary);

            // The total is asked for in ModuleType.Mm9, the same module type the contactor in the
            // next test is sized with.
            var allModulesNumber = electricalCircuit.Devices.GetAllModulesNumber(ModuleType.Mm9);

            Logger.Debug($"moduledNumberOfCircuitBreaker = {moduledNumberOfCircuitBreaker}");
            Logger.Debug($"modulesNumberOfAdditional = {modulesNumberOfAdditional}");
            Logger.Debug($"modulesNumberOfAuxiliary = {modulesNumberOfAuxiliary}");
            Logger.Debug($"allModulesNumber = {allModulesNumber}");
            
            // The total must be exactly the sum of the three counts, so a device that is skipped
            // or counted twice fails here.
            Assert.AreEqual(moduledNumberOfCircuitBreaker + modulesNumberOfAdditional + modulesNumberOfAuxiliary, allModulesNumber);
        }

        [Test]
        public void GetAllModulesNumberCountsTheBreakersAdditionalDevices()
        {
            var electricalCircuit = DevicesModel.CreateTestPowerElectricalCircuit(8, 0, 0);
            // The contactor of size Mm9(2) hangs under the breaker instance rather than the
            // circuit's own lists, so the expected 10 is the breaker's 8 plus its 2.
            electricalCircuit.Devices.CircuitBreakerInstance.AddAdditionalDevices(new List<IDeviceInstance>
            {
                new Contactor { DbDeviceSize = DeviceSize.CreateMm9(2) }.CreateDeviceInstance()
            });

            Assert.AreEqual(10, electricalCircuit.Devices.GetAllModulesNumber(ModuleType.Mm9));
        }
    }
}
