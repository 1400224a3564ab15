using DraneDex.Controllers;
using DraneDex.Controllers.Locker;
using DraneDex.Controllers.NonRevit;
using DraneDex.Helpers.Common;
using DraneDex.Model.Elements.Devices;
using DraneDex.Model.Elements.Devices.ConcreteDevices.AdditionalPowerDevices;
using DraneDex.Model.Elements.Electrical;
using DraneDex.Tests.Engine;
using DraneDex.UI.DeviceManager.ViewModels;
using NUnit.Framework;

namespace DraneDex.Tests.Views
{
    /// <summary>
    /// 039's device strip of a circuit (CircuitDevicesViewModel) while 004's DevicesManager edits the
    /// circuit's devices: TestNetwork's C3 (three phases, C16).
    /// </summary>
    [TestFixture]
    public class CircuitDevicesViewModelTests
    {
        [SetUp]
        public void SetUp()
        {
            StartConfiguration.IsRevitMode = false;
            SytaDorController.Create(new NonRevitControllersFactory(), null, nameof(CircuitDevicesViewModelTests));
        }

        [TearDown]
        public void TearDown() => ElectricalData.Destroy();

        [Test]
        public void TheStripOfACircuitFollowsItsBreakerAndAdditionalDevices()
        {
            var circuit = new TestNetwork().C3;
            var viewModel = new CircuitDevicesViewModel { ElectricalDeviceContainer = circuit.Devices };

            Assert.That(viewModel.CircuitBreaker, Is.SameAs(circuit.Devices.CircuitBreaker));
            Assert.That(viewModel.Height, Is.EqualTo(146));
            Assert.That(viewModel.AddAuxiliaryButton && viewModel.AddPowerDeviceButton && !viewModel.AddAdditionalButton);

            // An RCD add-on on the breaker: the add button moves to the additional devices' list.
            using (new RefreshDevicesLock())
                SytaDorController.DevicesManager.AddAdditionalDeviceInstance(circuit.Devices.CircuitBreakerInstance,
                    new ResidualCurrentCircuitBreaker { DbProduct = new Product(), DbProductModel = new ProductModel() });
            viewModel.RefreshAdditionalDevices();
            Assert.That(viewModel.CircuitBreakerAdditionalDevicesListBox && viewModel.AddAdditionalButton && !viewModel.AddPowerDeviceButton);

            // Without a breaker the strip offers to add one, and no auxiliary device.
            circuit.Devices.DeleteCircuitBreaker();
            viewModel.DeleteCircuitBreakerCommand.Execute(null);
            Assert.That(viewModel.CircuitBreaker, Is.Null);
            Assert.That(viewModel.AddPowerDeviceButton && !viewModel.AddAuxiliaryButton && !viewModel.AddAdditionalButton);
        }
    }
}
