using DraneDex.Controllers;
using DraneDex.Controllers.NonRevit;
using DraneDex.DevicesDataBase.Context;
using DraneDex.DevicesDataBase.Controller;
using DraneDex.Helpers.Common;
using DraneDex.Model.Elements.Electrical;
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
        private DevicesController _devicesController;
        private System.IDisposable _sytaDor;

        internal ElectricalTestDocument Document { get; private set; }

        [SetUp]
        public void SetUp()
        {
            DevicesSchemeSetting.ConnectionString = DevicesSchemeSetting.DefaultConnectionString;
            StartConfiguration.IsRevitMode = false;
            _devicesController = new DevicesController();
            _sytaDor = SytaDorController.Create(new NonRevitControllersFactory(), _devicesController, GetType().Name);
            Document = new ElectricalTestDocument();
            DocumentController.Create(Document.Document);
            SytaDorController.BuildingData = new BuildingDataConverter().Create();
        }

        [TearDown]
        public void TearDown()
        {
            ElectricalData.Destroy();
            RevitBuildingElements.Destroy();
            _sytaDor.Dispose();
            _devicesController.Dispose();
        }

        /// <summary>
        /// The conversion as AllElectricalDataBuilder runs it, below its progress bar.
        /// </summary>
        protected static void Convert()
        {
            ElectricalData.DemandFactors.AddRange(ElectricalConverter.CreateDemandFactors());
            ElectricalData.LoadClassifications.AddRange(ElectricalConverter.CreateLoadClassifications());
            var initialData = new ElectricalInitialData(ElectricalConverterMode.GetAllData);
            foreach (var electricalSystem in initialData.ElectricalSystems)
                ElectricalConverter.CreateElectricalCircuit(electricalSystem);
            new PanelsBuilder(initialData).CreatePanels();
            ElectricalDataBuilder.SetLoadClassifications();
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
