/*
 * Factory with one creation method per controller or data service. Every method takes no arguments
 * except CreateDevicesManager, which needs an IDevicesController, so that controller must exist
 * before the manager can be built.
 */
namespace DraneDex.Model.Interfaces.Controllers
{
    using DraneDex.Model.Interfaces.Controllers.Events;
    using Electrical;

    public interface IControllersFactory
    {
        IBuildingData CreateBuildingData();

        ICableRoutingController CreateCableRoutingController();

        IDevicesManager CreateDevicesManager(IDevicesController deviceController);

        IDeviceToJsonConverter CreateDeviceToJsonConverter();

        IElectricalCalculator CreateElectricalCalculator();

        IElectricalEquipmentSelector CreateElectricalEquipmentSelector();

        IElectricalSettings CreateElectricalSettingsController();

        IFamilyLoader CreateFamilyLoader();

        IHostDevicesController CreateHostDevicesController();

        IPreviewController CreatePreviewController();

        IRevitElementController CreateRevitElementController();

        IRevitFamiliesData CreateRevitFamiliesData();

        IReportDirector CreateReportDirector();

        /// <summary>
        /// The return type is only ISaveable; this method returns no dedicated load classification
        /// interface.
        /// </summary>
        ISaveable CreateLoadClassificationController();

        IScheduleController CreateScheduleController();

        /// <summary>
        /// Qualified with the Settings namespace, since this file has no using directive for it.
        /// </summary>
        Settings.ISettingStorage CreateSettingStorage();

        ISheetsData CreateSheetsData();

        ISpareCircuitsController CreateSpareCircuitsController();

        IUpdateController CreateUpdateController();

        IWarningsController CreateWarningsController();
    }
}
