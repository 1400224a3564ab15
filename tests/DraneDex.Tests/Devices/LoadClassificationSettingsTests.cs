using System.IO;
using DraneDex.Controllers;
using DraneDex.Controllers.LoadClassification;
using DraneDex.Controllers.NonRevit;
using DraneDex.DevicesDataBase.Context;
using DraneDex.DevicesDataBase.Controller;
using DraneDex.Helpers.Common;
using DraneDex.Model.Elements.Electrical;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Resources.Common;
using NUnit.Framework;

namespace DraneDex.Tests.Devices
{
    /// <summary>
    /// 006's LoadClassificationController on 008's setting storage (a JSON file per setting table).
    /// </summary>
    [TestFixture]
    public class LoadClassificationSettingsTests
    {
        private DevicesController _devicesController;

        [SetUp]
        public void SetUp()
        {
            DevicesSchemeSetting.ConnectionString = DevicesSchemeSetting.DefaultConnectionString;
            _devicesController = new DevicesController();
            StartConfiguration.IsRevitMode = false;
            SytaDorController.Create(new NonRevitControllersFactory(), _devicesController, nameof(LoadClassificationSettingsTests));
        }

        [TearDown]
        public void TearDown()
        {
            ElectricalData.Destroy();
            _devicesController.Dispose();
            File.Delete(Path.ChangeExtension(Path.Combine(AssemblyHelper.ExecutingAssemblyDirectory, AppInfo.SettingTableLoadClassification), "json"));
        }

        [Test]
        public void SettingsOfEachLoadClassAreSavedAndLoadedBackById()
        {
            var lighting = AddLoadClassification(1, "Lighting").LoadClassificationSettings;
            lighting.BreakNeutral = true;
            lighting.NeutralCore = false;
            lighting.CableSection = 2.5;
            lighting.ServiceType = "Lighting";
            lighting.LoadClassSettingVariant1.VariantCurrent = 16;
            lighting.LoadClassSettingVariant3.VariantCurrent = 63;
            AddLoadClassification(2, "Power").LoadClassificationSettings.CableSection = 4;
            new LoadClassificationController().Save();

            // The next session: new load classes with their defaults take the stored settings by Id.
            ElectricalData.Destroy();
            var power = AddLoadClassification(2, "Power").LoadClassificationSettings;
            var loaded = AddLoadClassification(1, "Lighting").LoadClassificationSettings;
            new LoadClassificationController().Load();

            Assert.That(loaded.BreakNeutral, Is.True);
            Assert.That(loaded.NeutralCore, Is.False);
            Assert.That(loaded.CableSection, Is.EqualTo(2.5));
            Assert.That(loaded.ServiceType, Is.EqualTo("Lighting"));
            Assert.That(loaded.LoadClassSettingVariant1.VariantCurrent, Is.EqualTo(16));
            Assert.That(loaded.LoadClassSettingVariant2.VariantCurrent, Is.EqualTo(double.PositiveInfinity));
            Assert.That(loaded.LoadClassSettingVariant3.VariantCurrent, Is.EqualTo(63));
            Assert.That(power.CableSection, Is.EqualTo(4));
            Assert.That(power.NeutralCore, Is.True);
        }

        internal static ILoadClassification AddLoadClassification(int id, string name)
        {
            var loadClassification = ElectricalElementCreator.CreateLoadClassification(id, name, null);
            ElectricalData.LoadClassifications.Add(loadClassification);
            return loadClassification;
        }
    }
}
