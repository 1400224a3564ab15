/*
 * Hands out the services for a run without the host. Every method that returns an object builds a
 * new one on each call, so two calls never share an instance. The host-bound services come back
 * null, and code that asks for them gets no object to call.
 */
using System.Collections.Generic;
using DraneDex.Controllers.DevicesManager.DeviceInfoSaver;
using DraneDex.Controllers.ElectricalCalculations;
using DraneDex.Controllers.Warnings;
using DraneDex.Model.Elements.Revit;
using DraneDex.Model.Interfaces.Controllers;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Settings;

namespace DraneDex.Controllers.NonRevit
{
    /// <summary>
    /// Services for a run without the host (StartConfiguration.IsRevitMode false): the real
    /// calculator, warnings and settings, with this folder's non-Revit classes. Services that work
    /// on the host's document (cable routing, element and update controllers, spare circuits) are
    /// not created here (null).
    /// </summary>
    public class NonRevitControllersFactory : IControllersFactory
    {
        public IBuildingData CreateBuildingData() => new BuildingData();
        public ICableRoutingController CreateCableRoutingController() => null;
        /// <summary>
        /// The devices manager works over the devices controller the caller passes in, not over one
        /// made here.
        /// </summary>
        public IDevicesManager CreateDevicesManager(IDevicesController deviceController) => new DevicesManager.DevicesManager(deviceController);
        public IDeviceToJsonConverter CreateDeviceToJsonConverter() => new DeviceToJsonConverter();
        public IElectricalCalculator CreateElectricalCalculator() => new ElectricalCalculator();
        public IElectricalEquipmentSelector CreateElectricalEquipmentSelector() => new DevicesManager.ElectricalEquipmentSelector();
        /// <summary>
        /// Reads SytaDorController.SettingStorage at call time, so the settings wrap whatever
        /// storage the controller holds then, not a fresh one from CreateSettingStorage.
        /// </summary>
        public IElectricalSettings CreateElectricalSettingsController() => new ElectricalSettings(SytaDorController.SettingStorage);
        public IFamilyLoader CreateFamilyLoader() => new NonRevitFamilyLoader();
        public IHostDevicesController CreateHostDevicesController() => new NonRevitHostDevicesController();
        public IPreviewController CreatePreviewController() => new NonRevitPreviewController();
        public IRevitElementController CreateRevitElementController() => null;
        /// <summary>
        /// Family data is filled from NonRevitFamiliesFactory, which supplies the fixed sheet and
        /// report families.
        /// </summary>
        public IRevitFamiliesData CreateRevitFamiliesData() => new RevitFamiliesData(new NonRevitFamiliesFactory());
        public IReportDirector CreateReportDirector() => new NonRevitReportDirector();
        public ISaveable CreateLoadClassificationController() => new NonRevitLoadClassificationController();
        public IScheduleController CreateScheduleController() => new NonRevitScheduleController();
        public ISettingStorage CreateSettingStorage() => new NonRevitSettingStorage();
        /// <summary>
        /// Sheet data starts with an empty sheet list.
        /// </summary>
        public ISheetsData CreateSheetsData() => new SheetsData(new List<Sheet>());
        public ISpareCircuitsController CreateSpareCircuitsController() => null;
        public IUpdateController CreateUpdateController() => null;
        public IWarningsController CreateWarningsController() => new WarningsController();
    }
}
