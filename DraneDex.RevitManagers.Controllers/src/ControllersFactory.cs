/*
 * Creates the concrete controllers, managers and data objects behind IControllersFactory, so
 * callers get implementations only through these methods. Every call builds new instances and the
 * factory keeps no state of its own. A few methods read shared static state when they are called:
 * DocumentController.Document for setting storage, and SytaDorController.SettingStorage for
 * electrical settings and spare circuits. Those statics must be set before the matching methods
 * run.
 */
using DraneDex.Controllers;
using DraneDex.Controllers.DevicesManager;
using DraneDex.Controllers.DevicesManager.DeviceInfoSaver;
using DraneDex.Controllers.ElectricalCalculations;
using DraneDex.Controllers.LoadClassification;
using DraneDex.Controllers.Warnings;
using DraneDex.Helpers.Revit.Settings;
using DraneDex.Model.Interfaces.Controllers;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Settings;
using DraneDex.RevitData;
using DraneDex.RevitManager.DataConverters.Common;
using DraneDex.RevitManager.DataUpdater;
using DraneDex.RevitManagers.CableRouting;
using DraneDex.RevitManagers.Electrical;
using DraneDex.RevitManagers.ElementHosting.Devices;
using DraneDex.RevitManagers.Elements;
using DraneDex.RevitManagers.Families;
using DraneDex.RevitManagers.Reports;
using DraneDex.RevitManagers.Schedules;
using DraneDex.RevitManagers.Views;

namespace DraneDex.RevitManagers.Controllers
{
    public class ControllersFactory : IControllersFactory
    {
        /// <summary>
        /// The converter is created, used for one Create call and then dropped; only the data it
        /// builds is returned.
        /// </summary>
        public IBuildingData CreateBuildingData() => new BuildingDataConverter().Create();

        public ICableRoutingController CreateCableRoutingController() => new CableRoutingController();

        /// <summary>
        /// The given devicesController is handed straight to the new manager, and the factory keeps
        /// no reference to it.
        /// </summary>
        public IDevicesManager CreateDevicesManager(IDevicesController devicesController)
            => new DevicesManager(devicesController);

        public IDeviceToJsonConverter CreateDeviceToJsonConverter() => new DeviceToJsonConverter();

        public IElectricalCalculator CreateElectricalCalculator() => new ElectricalCalculator();

        public IElectricalEquipmentSelector CreateElectricalEquipmentSelector() => new ElectricalEquipmentSelector();

        /// <summary>
        /// Reads SytaDorController.SettingStorage at call time, so that storage must already be set
        /// before this runs or the settings get whatever value it holds then.
        /// </summary>
        public IElectricalSettings CreateElectricalSettingsController() =>
            new ElectricalSettings(SytaDorController.SettingStorage);

        public IFamilyLoader CreateFamilyLoader() => new FamilyLoader();

        public IHostDevicesController CreateHostDevicesController() => new HostDevicesController();

        public IPreviewController CreatePreviewController() => new PreviewController();

        public IRevitElementController CreateRevitElementController() => new RevitElementController();

        /// <summary>
        /// Each result gets its own new RevitFamiliesFactory, so two results never share one.
        /// </summary>
        public IRevitFamiliesData CreateRevitFamiliesData() => new RevitFamiliesData(new RevitFamiliesFactory());

        public IReportDirector CreateReportDirector() => new ReportDirector();

        /// <summary>
        /// The controller is typed only as ISaveable here, so callers reach it through that
        /// interface alone.
        /// </summary>
        public ISaveable CreateLoadClassificationController() => new LoadClassificationController();

        public IScheduleController CreateScheduleController() => new ScheduleController();

        /// <summary>
        /// DocumentController.Document is read when this runs, so the storage is bound to whichever
        /// document is current at that moment.
        /// </summary>
        public ISettingStorage CreateSettingStorage() => new SettingStorage(DocumentController.Document);

        public ISheetsData CreateSheetsData() => new SheetsDataConverter().Create();

        /// <summary>
        /// Like the electrical settings, this takes whatever SettingStorage holds at call time.
        /// </summary>
        public ISpareCircuitsController CreateSpareCircuitsController() =>
            new SpareCircuitsController(SytaDorController.SettingStorage);

        public IUpdateController CreateUpdateController() => new UpdateController();

        public IWarningsController CreateWarningsController() => new WarningsController();
    }
}
