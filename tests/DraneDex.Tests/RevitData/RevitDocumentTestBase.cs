/*
 * Opens a Revit document and wires up the add-in's global state for each test. SetUp registers the
 * document with DocumentController, creates the device catalogue and SytaDorController with a
 * factory a subclass may override, and reads the building data. TearDown restores UpdateLock and
 * IsRevitMode, clears settings and destroys the model data, so no test leaks state into the next.
 * Convert and PanelsBuilder let subclasses run the conversion steps without the builder's progress
 * bar.
 */
using DraneDex.Controllers;
using DraneDex.Controllers.Locker;
using DraneDex.Controllers.NonRevit;
using DraneDex.DevicesDataBase.Context;
using DraneDex.DevicesDataBase.Controller;
using DraneDex.Helpers.Common;
using DraneDex.Model.Elements.Electrical;
using DraneDex.Model.Interfaces.Controllers;
using DraneDex.RevitData;
using DraneDex.RevitData.Building;
using DraneDex.RevitManager.DataConverters.Common;
using DraneDex.RevitManager.DataConverters.Electrical;
using DraneDex.RevitManager.DataConverters.Electrical.Builders;
using NUnit.Framework;

namespace DraneDex.Tests.RevitData
{
    /// <summary>
    /// The stand-in document opened as the add-in's commands open it (document and SytaDor
    /// controllers with the device catalogue, building data read by 024), closed after each test.
    /// </summary>
    public abstract class RevitDocumentTestBase
    {
        /// <summary>
        /// This is the scope returned by SytaDorController.Create; TearDown disposes it after the
        /// model data is destroyed.
        /// </summary>
        private System.IDisposable _sytaDor;
        /// <summary>
        /// Holds the UpdateLock state from before the test. Tests lock updates and may fail before
        /// unlocking, so TearDown restores this value.
        /// </summary>
        private bool _updateLocked;

        internal ElectricalTestDocument Document { get; private set; }

        protected DevicesController DevicesController { get; private set; }

        /// <summary>
        /// 008's controllers; a test of the host's services takes 026's ControllersFactory.
        /// </summary>
        protected virtual IControllersFactory ControllersFactory => new NonRevitControllersFactory();

        [SetUp]
        public void SetUp()
        {
            _updateLocked = UpdateLock.Locked;
            DevicesSchemeSetting.ConnectionString = DevicesSchemeSetting.DefaultConnectionString;
            StartConfiguration.IsRevitMode = false;
            Document = new ElectricalTestDocument();
            DocumentController.Create(Document.Document);
            DevicesController = new DevicesController();
            // The virtual ControllersFactory property is read here, so a subclass's override
            // decides which services SytaDorController gets. The test class name is passed along
            // with it.
            _sytaDor = SytaDorController.Create(ControllersFactory, DevicesController, GetType().Name);
            // Building data is read once, from the document as it stands in SetUp. A test that
            // adds levels later must rebuild it.
            SytaDorController.BuildingData = new BuildingDataConverter().Create();
        }

        [TearDown]
        public void TearDown()
        {
            StartConfiguration.IsRevitMode = false;
            // Restores the saved UpdateLock state instead of simply unlocking.
            UpdateLock.SetLock(_updateLocked);
            SytaDorController.SettingStorage = null;
            SytaDorController.ElectricalSettings = null;
            // Model data is destroyed before the SytaDorController scope and the device catalogue
            // are disposed.
            ElectricalData.Destroy();
            RevitBuildingElements.Destroy();
            _sytaDor.Dispose();
            DevicesController.Dispose();
        }

        /// <summary>
        /// The conversion as AllElectricalDataBuilder runs it, below its progress bar.
        /// </summary>
        protected static void Convert()
        {
            // Demand factors and load classifications come first, then every circuit, then the
            // panels, with SetLoadClassifications last.
            ElectricalData.DemandFactors.AddRange(ElectricalConverter.CreateDemandFactors());
            ElectricalData.LoadClassifications.AddRange(ElectricalConverter.CreateLoadClassifications());
            // GetAllData mode reads every electrical system. The cable-routing test builds its
            // data with GetCableLengthCalculateData instead.
            var initialData = new ElectricalInitialData(ElectricalConverterMode.GetAllData);
            foreach (var electricalSystem in initialData.ElectricalSystems)
                ElectricalConverter.CreateElectricalCircuit(electricalSystem);
            new PanelsBuilder(initialData).CreatePanels();
            ElectricalDataBuilder.SetLoadClassifications();
        }

        /// <summary>
        /// Exposes AllElectricalDataBuilder's protected CreateAndStructurePanels, so the panel step
        /// runs without the builder's ConvertData and its progress bar.
        /// </summary>
        protected class PanelsBuilder : AllElectricalDataBuilder
        {
            public PanelsBuilder(ElectricalInitialData initialData) : base(initialData)
            {
            }

            public void CreatePanels() => CreateAndStructurePanels();
        }
    }
}
