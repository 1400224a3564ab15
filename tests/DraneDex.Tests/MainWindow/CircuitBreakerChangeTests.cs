using System.Linq;
using Autodesk.Revit.DB;
using DraneDex.Controllers;
using DraneDex.Controllers.Locker;
using DraneDex.DevicesDataBase.Context;
using DraneDex.DevicesDataBase.Controller;
using DraneDex.Helpers.Common;
using DraneDex.Helpers.Revit.SharedParameters;
using DraneDex.Model.Elements.Electrical;
using DraneDex.Model.Interfaces.Devices;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Enums.Devices;
using DraneDex.RevitData;
using DraneDex.RevitData.Building;
using DraneDex.RevitManager.DataConverters;
using DraneDex.RevitManager.DataConverters.Electrical;
using DraneDex.RevitManager.DataConverters.Electrical.Builders;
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
    public class CircuitBreakerChangeTests
    {
        private DevicesController _devicesController;
        private ElectricalTestDocument _document;
        private bool _updateLocked;

        [SetUp]
        public void SetUp()
        {
            _updateLocked = UpdateLock.Locked;
            DevicesSchemeSetting.ConnectionString = DevicesSchemeSetting.DefaultConnectionString;
            StartConfiguration.IsRevitMode = false;
            _document = new ElectricalTestDocument();
            DocumentController.Create(_document.Document);
            _devicesController = new DevicesController();
            SytaDorController.Create(new ControllersFactory(), _devicesController, nameof(CircuitBreakerChangeTests));
        }

        [TearDown]
        public void TearDown()
        {
            StartConfiguration.IsRevitMode = false;
            UpdateLock.SetLock(_updateLocked);
            // The devices-set controllers 027 keeps per panel.
            SytaDorController.HostDevicesController.Dispose();
            SytaDorController.SettingStorage = null;
            SytaDorController.ElectricalSettings = null;
            ElectricalData.Destroy();
            RevitBuildingElements.Destroy();
            _devicesController.Dispose();
        }

        [Test]
        public void ABreakerPickedForACircuitIsWrittenToItsDevicesParameterAndReadBack()
        {
            // The electrical manager's check binds the circuit's devices parameter.
            Assert.That(ElectricalManager.Check(_document.Document), Is.True);
            var idsDevices = _document.C1.get_Parameter(SytaDorSharedParameters.Ids_Devices.Guid);
            var devices = Convert().Devices;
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
            var readBack = Convert().Devices.CircuitBreaker;
            Assert.That((readBack?.Product.Id, readBack?.ActualCurrent), Is.EqualTo((breaker.Product.Id, breaker.ActualCurrent)));
        }

        /// <summary>
        /// The conversion as AllElectricalDataBuilder runs it below its progress bar, updates
        /// locked; gives C1.
        /// </summary>
        private IElectricalCircuit Convert()
        {
            UpdateLock.Lock();
            ElectricalData.DemandFactors.AddRange(ElectricalConverter.CreateDemandFactors());
            ElectricalData.LoadClassifications.AddRange(ElectricalConverter.CreateLoadClassifications());
            var initialData = new ElectricalInitialData(ElectricalConverterMode.GetAllData);
            foreach (var electricalSystem in initialData.ElectricalSystems)
                ElectricalConverter.CreateElectricalCircuit(electricalSystem);
            new PanelsBuilder(initialData).CreatePanels();
            return ElectricalData.GetElectricalCircuit(_document.C1.Id.IntegerValue);
        }

        private class PanelsBuilder : AllElectricalDataBuilder
        {
            public PanelsBuilder(ElectricalInitialData initialData) : base(initialData)
            {
            }

            public void CreatePanels() => CreateAndStructurePanels();
        }
    }
}
