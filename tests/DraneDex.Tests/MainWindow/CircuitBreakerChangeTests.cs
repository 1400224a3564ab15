using System.Linq;
using Autodesk.Revit.DB;
using DraneDex.Controllers;
using DraneDex.Controllers.Locker;
using DraneDex.Helpers.Common;
using DraneDex.Helpers.Revit.SharedParameters;
using DraneDex.Model.Elements.Electrical;
using DraneDex.Model.Interfaces.Controllers;
using DraneDex.Model.Interfaces.Devices;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Enums.Devices;
using DraneDex.RevitData.Building;
using DraneDex.RevitManagers.Controllers;
using DraneDex.RevitManagers.SharedParameters.SharedParametersChecking;
using DraneDex.Tests.RevitData;
using NUnit.Framework;

namespace DraneDex.Tests.MainWindow
{
    /// <summary>
    /// A circuit's breaker picked in 043's device manager (PowerDevicesManagerViewModel, WPF-bound):
    /// the steps beneath it (004's catalogue for the picker's mode, the valid devices, the new
    /// instance set on the circuit's devices) on the stand-in document converted by 024 with 026's
    /// ControllersFactory services, written back by 025 and read again by 024.
    /// </summary>
    [TestFixture]
    public class CircuitBreakerChangeTests : RevitDocumentTestBase
    {
        protected override IControllersFactory ControllersFactory => new ControllersFactory();

        /// <summary>
        /// The devices-set controllers 027 keeps per panel.
        /// </summary>
        [TearDown]
        public void DisposeHostDevices() => SytaDorController.HostDevicesController.Dispose();

        [Test]
        public void ABreakerPickedForACircuitIsWrittenToItsDevicesParameterAndReadBack()
        {
            // The electrical manager's check binds the circuit's devices parameter.
            Assert.That(ElectricalManager.Check(Document.Document), Is.True);
            var idsDevices = Document.C1.get_Parameter(SytaDorSharedParameters.Ids_Devices.Guid);
            var devices = ConvertC1().Devices;
            Assert.That(devices.CircuitBreaker, Is.Null);
            UpdateLock.Unlock();
            StartConfiguration.IsRevitMode = true;

            // The strip's add button without a breaker: AddCircuitBreaker lists the catalogue for
            // PickCircuitBreaker, filtered by GetValidDevices; the user takes the first one, and
            // SetCircuitBreaker puts its new instance on the circuit's devices.
            var devicesManager = SytaDorController.DevicesManager;
            var breaker = devicesManager.GetProductModels(SelectMode.PickCircuitBreaker)
                .SelectMany(n => devicesManager.GetValidDevices(devices.ReferenceElectrical.PowerElectrical, n).OfType<ISwitchDisconnector>())
                .First();
            devices.CircuitBreakerInstance = breaker.CreateDeviceInstance(-devices.Id) as ISwitchDisconnectorInstance;

            Assert.That(idsDevices.AsString(), Is.Not.Empty.And.EqualTo(devices.DevicesAsJson));
            // The next opening of the manager reads the breaker back from the document.
            StartConfiguration.IsRevitMode = false;
            ElectricalData.Destroy();
            RevitBuildingElements.Destroy();
            var readBack = ConvertC1().Devices.CircuitBreaker;
            Assert.That((readBack?.Product.Id, readBack?.ActualCurrent), Is.EqualTo((breaker.Product.Id, breaker.ActualCurrent)));
        }

        /// <summary>
        /// The conversion with updates locked; gives C1.
        /// </summary>
        private IElectricalCircuit ConvertC1()
        {
            UpdateLock.Lock();
            Convert();
            return ElectricalData.GetElectricalCircuit(Document.C1.Id.IntegerValue);
        }
    }
}
