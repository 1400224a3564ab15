/*
 * Round-trips one circuit's device set through JSON. Catalogue devices are fitted to C1 of a
 * TestNetwork, and its container is serialised. The JSON is then read into C2, whose restored
 * cable, breaker and auxiliary must match the originals by product. The catalogue controller is
 * opened first because Create receives it.
 */
using System.Linq;
using DraneDex.Controllers;
using DraneDex.Controllers.NonRevit;
using DraneDex.DevicesData.AuxiliaryDevices;
using DraneDex.DevicesData.CircuitBreakers;
using DraneDex.DevicesDataBase.Context;
using DraneDex.DevicesDataBase.Controller;
using DraneDex.Helpers.Common;
using DraneDex.Model.Elements.Electrical;
using DraneDex.Model.Interfaces.Devices;
using DraneDex.Tests.Engine;
using NUnit.Framework;

namespace DraneDex.Tests.Devices
{
    /// <summary>
    /// A circuit's device set as the add-in stores it: the container's JSON written by 004's
    /// converter, read back into another circuit through the DevicesManager and the catalogue.
    /// </summary>
    [TestFixture]
    public class DeviceToJsonConverterTests
    {
        [Test]
        public void DeviceSetSavedAsJsonIsRestoredFromTheCatalogue()
        {
            DevicesSchemeSetting.ConnectionString = DevicesSchemeSetting.DefaultConnectionString;
            using var devicesController = new DevicesController();
            // The host flag is cleared before Create, in the same order the other engine fixtures
            // use.
            StartConfiguration.IsRevitMode = false;
            SytaDorController.Create(new NonRevitControllersFactory(), devicesController, nameof(DeviceToJsonConverterTests));
            try
            {
                var network = new TestNetwork();
                // First throws if the catalogue has no 3-core 2.5 cable, so a missing seed row
                // fails the test here.
                var cable = devicesController.GetAllPowerCables().First(n => n.Cores == 3 && n.SectionCore == 2.5);
                // Single throws on zero or several matches, so a duplicated part number in the
                // seed also fails here.
                var c16 = devicesController.GetProductModel(new SE_Acti9_iC60().Id).Devices.OfType<ICurveCircuitBreaker>()
                    .Single(n => n.Product.PartNr == "A9F79116");
                var auxiliary = devicesController.GetProductModel(new SE_Acti9_iOF_iSD().Id).Devices.First();

                var devices = network.C1.Devices;
                devices.CableInstance = cable.CreateDeviceInstance(7);
                devices.CreateCircuitBreakerInstance(c16);
                // The auxiliary hangs off the breaker instance, so the JSON has to carry a nested
                // device.
                devices.CircuitBreakerInstance.AddAuxiliaryDevice(auxiliary.CreateDeviceInstance(3));
                var json = SytaDorController.DeviceToJsonConverter.Convert(devices);

                var restored = network.C2.Devices;
                // C2 starts with TestNetwork's own cable and C25 breaker, so the assertions pass
                // only if the devices from the JSON take their place.
                SytaDorController.DeviceToJsonConverter.GetDevicesFromJson(SytaDorController.DevicesManager, restored, json);

                Assert.That(restored.CableInstance.Device.Product, Is.EqualTo(cable.Product));
                Assert.That(restored.CircuitBreakerInstance.Device.Product.PartNr, Is.EqualTo("A9F79116"));
                // Is.EqualTo on sequences compares element by element, so exactly one auxiliary
                // with that product must come back.
                Assert.That(restored.CircuitBreakerInstance.AuxiliaryDevices.Select(n => n.Device.Product), Is.EqualTo(new[] { auxiliary.Product }));
            }
            finally
            {
                // Runs even when an assertion throws, clearing the shared ElectricalData store for
                // the next fixture; devicesController is disposed after this by its using.
                ElectricalData.Destroy();
            }
        }
    }
}
