using System.Linq;
using DraneDex.DevicesData.CircuitBreakers;
using DraneDex.DevicesDataBase.Context;
using DraneDex.DevicesDataBase.Controller;
using DraneDex.Model.Interfaces.Devices;
using NUnit.Framework;

namespace DraneDex.Tests.Devices
{
    /// <summary>
    /// The catalogue as the add-in opens it: the default connection string, seeded from 011's
    /// product data on first use.
    /// </summary>
    [TestFixture]
    public class DevicesCatalogueTests
    {
        private DevicesController _devicesController;

        [OneTimeSetUp]
        public void OpenCatalogue()
        {
            DevicesSchemeSetting.ConnectionString = DevicesSchemeSetting.DefaultConnectionString;
            _devicesController = new DevicesController();
        }

        [OneTimeTearDown]
        public void CloseCatalogue() => _devicesController.Dispose();

        [Test]
        public void SeedingReadsEveryProductSheetRowWithItsLookups()
        {
            var iC60 = _devicesController.GetProductModel(new SE_Acti9_iC60().Id);
            var c16 = iC60.Devices.OfType<ICurveCircuitBreaker>().Single(n => n.Product.PartNr == "A9F79116");

            Assert.That(iC60.Name, Is.EqualTo("iC60N"));
            Assert.That(iC60.Devices.Count(), Is.EqualTo(21));
            Assert.That(c16.RatedCurrent, Is.EqualTo(16));
            Assert.That(c16.Curve.Name, Is.EqualTo("C"));
            Assert.That(c16.Poles.Name, Is.EqualTo("1P"));
            Assert.That(c16.BreakingCapacity, Is.EqualTo(6000));
            Assert.That(iC60.CompatibleProductModels.Select(n => n.Name), Is.EquivalentTo(new[] {"ARA", "RCA", "iOF/iSD", "PowerTag Monoconnect"}));

            var cables = _devicesController.GetAllPowerCables().ToList();
            Assert.That(cables.Count, Is.EqualTo(28));
            Assert.That(cables.First(n => n.Cores == 5 && n.SectionCore == 2.5).CurrentPermissible, Is.GreaterThan(0));
            Assert.That(_devicesController.GetAllResidualCurrentCircuitBreaker().Count(n => n.LeakageCurrent == 0.03), Is.EqualTo(6));
        }

        [Test]
        public void ValidCircuitBreakerModelsAreThoseWhoseSeededRatingsBracketTheCurrent()
        {
            // A second controller, as each command opens its own, sees the catalogue seeded once.
            using (var devicesController = new DevicesController())
            {
                // 20 A: iC60N (6..63 A) and iK60N (16, 25 A); iDPN N tops out at 20, C120N starts at 80.
                Assert.That(devicesController.GetValidCircuitBreakersProductModels(20).Select(n => n.Name),
                    Is.EqualTo(new[] {"iC60N", "iK60N"}));
                // 200 A: only ComPact NSX (100, 160, 250 A) brackets it.
                Assert.That(devicesController.GetValidCircuitBreakersProductModels(200).Select(n => n.Name),
                    Is.EqualTo(new[] {"ComPact NSX"}));
            }
        }
    }
}
