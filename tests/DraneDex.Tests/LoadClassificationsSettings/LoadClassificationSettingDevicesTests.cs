using System.IO;
using System.Linq;
using DraneDex.Controllers;
using DraneDex.Controllers.LoadClassification;
using DraneDex.Controllers.NonRevit;
using DraneDex.DevicesDataBase.Context;
using DraneDex.DevicesDataBase.Controller;
using DraneDex.Helpers.Common;
using DraneDex.Model.Elements.Devices.ConcreteDevices;
using DraneDex.Model.Elements.Electrical;
using DraneDex.Resources.Common;
using DraneDex.Model.Interfaces.Electrical;
using NUnit.Framework;

namespace DraneDex.Tests.LoadClassificationsSettings
{
    /// <summary>
    /// The breakers and devices that 042's settings screen chooses for a load classification,
    /// saved and loaded back through 006's LoadClassificationController. The screen's view models
    /// hold the WPF device table, so the test takes the steps they take on the settings, their
    /// variants and 004's DevicesManager.
    /// </summary>
    [TestFixture]
    public class LoadClassificationSettingDevicesTests
    {
        // An id as Revit gives it: settings are elements compared by id, and the device instances
        // the DevicesManager numbers from 0 must not pass for them when they are written.
        private const int LightingId = 312406;
        private DevicesController _devicesController;

        [SetUp]
        public void SetUp()
        {
            DevicesSchemeSetting.ConnectionString = DevicesSchemeSetting.DefaultConnectionString;
            _devicesController = new DevicesController();
            StartConfiguration.IsRevitMode = false;
            SytaDorController.Create(new NonRevitControllersFactory(), _devicesController, nameof(LoadClassificationSettingDevicesTests));
            SytaDorController.SettingStorage = null;
        }

        [TearDown]
        public void TearDown()
        {
            ElectricalData.Destroy();
            _devicesController.Dispose();
            File.Delete(Path.ChangeExtension(Path.Combine(AssemblyHelper.ExecutingAssemblyDirectory, AppInfo.SettingTableLoadClassification), "json"));
        }

        [Test]
        public void TheBreakersAndDevicesChosenForALoadClassificationAreSavedAndLoadedBack()
        {
            var devicesManager = SytaDorController.DevicesManager;
            var settings = AddLoadClassification(LightingId, "Lighting").LoadClassificationSettings;
            settings.PowerCable = devicesManager.AllPowerCableProductModels.Last();
            settings.BreakNeutral = true;
            settings.NeutralCore = false;
            settings.CableSection = 2.5;
            settings.ServiceType = "Lighting";
            AddLoadClassification(2, "Power").LoadClassificationSettings.CableSection = 4;
            var variant1 = settings.LoadClassSettingVariant1;
            variant1.SetCircuitBreakerModel(devicesManager.AllCircuitBreakerProductModels.Single(n => n.Name == "iC60N"), true);
            variant1.VariantCurrent = 16;
            var variant2 = settings.LoadClassSettingVariant2;
            variant2.SetCircuitBreakerModel(devicesManager.AllCircuitBreakerProductModels.Single(n => n.Name == "iDPN N Vigi"), true);
            variant2.VariantCurrent = 20;
            var breaker = variant2.CircuitBreakerSettingInstance;
            var additional = devicesManager.GetValidAdditionalDeviceModels(breaker.Device, breaker.AdditionalDevices, null, false).First().Devices.First();
            devicesManager.AddAdditionalDeviceInstance(breaker, additional);
            var auxiliary = devicesManager.GetValidAuxiliaryDeviceModels(breaker.Device, breaker.AuxiliaryDevices, null).First().Devices.First();
            devicesManager.AddAuxiliaryDeviceInstance(breaker, auxiliary);
            new LoadClassificationController().Save();

            // The next session: the classifications with their defaults take the stored settings by Id.
            ElectricalData.Destroy();
            var power = AddLoadClassification(2, "Power").LoadClassificationSettings;
            var loaded = AddLoadClassification(LightingId, "Lighting").LoadClassificationSettings;
            new LoadClassificationController().Load();

            Assert.That((loaded.BreakNeutral, loaded.NeutralCore, loaded.CableSection, loaded.ServiceType), Is.EqualTo((true, false, 2.5, "Lighting")));
            Assert.That((power.CableSection, power.NeutralCore), Is.EqualTo((4.0, true)));

            Assert.That(loaded.PowerCable?.Name, Is.EqualTo(settings.PowerCable.Name));
            Assert.That(loaded.LoadClassSettingVariants.Select(n => (n.CircuitBreakerModel?.Name, n.VariantCurrent)),
                Is.EqualTo(new[] { ("iC60N", 16.0), ("iDPN N Vigi", 20.0), (null, double.PositiveInfinity) }));
            var loadedBreaker = loaded.LoadClassSettingVariant2.CircuitBreakerSettingInstance;
            // The breaker's device is the one that switches the neutral.
            Assert.That(((SwitchDisconnector)loadedBreaker.Device).Poles.ToString(), Is.EqualTo("2P1d"));
            Assert.That(loadedBreaker.AdditionalDevices.Select(n => n.Device.Id), Is.EqualTo(new[] { additional.Id }));
            Assert.That(loadedBreaker.AuxiliaryDevices.Select(n => n.Device.Id), Is.EqualTo(new[] { auxiliary.Id }));
        }

        private static ILoadClassification AddLoadClassification(int id, string name)
        {
            var loadClassification = ElectricalElementCreator.CreateLoadClassification(id, name, null);
            ElectricalData.LoadClassifications.Add(loadClassification);
            return loadClassification;
        }
    }
}
