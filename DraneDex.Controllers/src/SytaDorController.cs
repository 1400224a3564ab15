/*
 * Keeps one current controller object for the running command and hands out its collaborators
 * through static properties. Create stores a new object as Instance; the factory overload also
 * links ElementsController to it and calls ElectricalData.Create. Most properties build their
 * object lazily through the controllers factory on first read and keep it until set again, while
 * electrical settings and setting storage sit in static fields that outlive any one instance.
 * Destroy runs Dispose, which in Revit mode saves and disposes what was created, tears down
 * ElectricalData, logs completion and clears Instance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DraneDex.Helpers.Common;
using DraneDex.Model.Elements;
using DraneDex.Model.Elements.Electrical;
using DraneDex.Model.Interfaces.Controllers;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Settings;
using DraneDex.Resources.Common;
using DraneDex.ServicePrograms.Logger;
using DraneDex.ServicePrograms.Statistics;
using RevitAPIVersions.Resolver;

namespace DraneDex.Controllers
{
    public class SytaDorController : ISytaDorController, IDisposable
    {
        private static SytaDorController _instance;
        public static SytaDorController Instance
        {
            // Reading Instance before any Create throws NullReferenceException; test IsCreated
            // first where that can happen.
            get => _instance ?? throw new NullReferenceException(nameof(_instance));
            private set => _instance = value;
        }


        /// <summary>
        /// Used by Create(string): with no factory, no devices controller and a null id list,
        /// factory-backed getters and SelectedElementsIds throw unless a value was assigned first,
        /// while CultureController, SelectionData and ViewController, built directly, still work
        /// and DevicesManager returns null.
        /// </summary>
        private SytaDorController()
        {
            
        }


        private SytaDorController(IControllersFactory controllersFactory, IDevicesController devicesController)
        {
            // Dispose sets this link back to null.
            ElementsController.SytaDorController = this;

            _controllersFactory = controllersFactory;
            _devicesController = devicesController;
            _selectedElementsIds = new List<int>();

            // Paired with ElectricalData.Destroy in Dispose.
            ElectricalData.Create();
        }


        /// <summary>
        /// Set only through SetRevitVersion.
        /// </summary>
        public static int RevitVersion { get; private set; }

        public static SytaDorController Create(IControllersFactory controllersFactory,
                                             IDevicesController devicesController,
                                             string commandName)
        {
            // Any earlier Instance is replaced without being disposed. The initializer runs after
            // the constructor, so the command name and statistics controller are set after
            // ElectricalData.Create.
            Instance = new SytaDorController(controllersFactory, devicesController)
            {
                _commandName = commandName,
                _statisticsController = new StatisticsController(commandName, StatsPath)
            };

            return Instance;
        }


        public static SytaDorController Create(string commandName)
        {
            Instance = new SytaDorController
            {
                _commandName = commandName,
                _statisticsController = new StatisticsController(commandName, StatsPath)
            };

            return Instance;
        }

        /// <summary>
        /// Static and independent of Instance; the same version is pushed to the version resolver
        /// and the statistics controller.
        /// </summary>
        public static void SetRevitVersion(int revitVersion)
        {
            RevitVersion = revitVersion;
            RevitVersionResolver.RevitVersion = RevitVersion;
            StatisticsController.RevitVersion = RevitVersion;
        }

        /// <summary>
        /// Checks the field directly, so it never throws.
        /// </summary>
        public static bool IsCreated => _instance != null;

        public static Action CloseMainWindowAction { get; set; }

        public static string UserId { get; set; }

        public static string SeIdmsAccessToken { get; set; }

        public static List<int> SelectedElementsIds
        {
            // Throws when the instance was made by Create(string), whose id list stays null until
            // a list is assigned.
            get => Instance._selectedElementsIds ?? throw new NullReferenceException( nameof(SelectedElementsIds));
            set => Instance._selectedElementsIds = value;
        }

        public static CultureController CultureController
        {
            get => Instance._cultureController ?? (Instance._cultureController = new CultureController());
            set => Instance._cultureController = value;
        }

        public static IBuildingData BuildingData
        {
            // Pattern shared by the lazy properties: the first read creates the object through the
            // factory and caches it on the current Instance; assigning null makes the next read
            // create a new one.
            get => Instance._buildingData ?? (Instance._buildingData = Instance._controllersFactory.CreateBuildingData());
            set => Instance._buildingData = value;
        }

        public static IRevitElementController RevitElementController
        {
            get => Instance._revitElementController ?? (Instance._revitElementController = Instance._controllersFactory.CreateRevitElementController());
            set => Instance._revitElementController = value;
        }

        public static IRevitFamiliesData RevitFamiliesData
        {
            get => Instance._revitFamiliesData ?? (Instance._revitFamiliesData = Instance._controllersFactory.CreateRevitFamiliesData() );
            set => Instance._revitFamiliesData =  value;
        }

        public static IScheduleController ScheduleController
        {
            get => Instance._scheduleController ?? (Instance._scheduleController = Instance._controllersFactory.CreateScheduleController());
            set => Instance._scheduleController = value;
        }
        
        public static ISelectionData SelectionData
        {
            get => Instance._selectionData ?? (Instance._selectionData = new SelectionData());
            set => Instance._selectionData = value;
        }

        public static ISheetsData SheetsData
        {
            get => Instance._sheetsData ?? (Instance._sheetsData = Instance._controllersFactory.CreateSheetsData());
            set => Instance._sheetsData = value;
        }

        /// <summary>
        /// Instance-level twins such as this one share the same fields as their static
        /// counterparts, so both return the same object, but they read this object's fields rather
        /// than Instance.
        /// </summary>
        public ISheetsData InstanceSheetsData
        {
            get => _sheetsData ?? (_sheetsData = _controllersFactory.CreateSheetsData());
        }

        public static ICableRoutingController CableRoutingController
        {
            get => Instance._cableRoutingController ?? ( Instance._cableRoutingController = Instance._controllersFactory.CreateCableRoutingController());
            set => Instance._cableRoutingController = value;
        }

        public static IDevicesController DevicesController
        {
            // Never factory-created: it comes only from the constructor or this setter.
            get => Instance._devicesController;
            set => Instance._devicesController = value;
        }

        public static IDevicesManager DevicesManager
        {
            // Returns null without caching while DevicesController is null; once created, the
            // manager is kept even if DevicesController is later replaced.
            get => Instance._devicesManager ?? (DevicesController == null ? null : (Instance._devicesManager = Instance._controllersFactory.CreateDevicesManager(DevicesController)));
            set => Instance._devicesManager = value;
        }

        public IDevicesManager InstanceDevicesManager
        {
            // Passes the static DevicesController, which reads the current Instance, and has no
            // null check on it.
            get => _devicesManager ?? (_devicesManager = _controllersFactory.CreateDevicesManager(DevicesController));
        }


        public static IDeviceToJsonConverter DeviceToJsonConverter
        {
            get => Instance._deviceToJsonConverter ?? (Instance._deviceToJsonConverter = Instance._controllersFactory.CreateDeviceToJsonConverter());
            set => Instance._deviceToJsonConverter = value;
        }

        public IDeviceToJsonConverter InstanceDeviceToJsonConverter
        {
            get => _deviceToJsonConverter ?? (_deviceToJsonConverter = _controllersFactory.CreateDeviceToJsonConverter());
        }

        public static IElectricalCalculator ElectricalCalculator
        {
            get => Instance._electricalCalculator ?? (Instance._electricalCalculator = Instance._controllersFactory.CreateElectricalCalculator());
            set => Instance._electricalCalculator = value;
        }

        public IElectricalCalculator InstanceElectricalCalculator
        {
            get => _electricalCalculator ?? (_electricalCalculator = _controllersFactory.CreateElectricalCalculator());
        }

        public static IElectricalEquipmentSelector ElectricalEquipmentSelector
        {
            get => Instance._electricalEquipmentSelector ?? (Instance._electricalEquipmentSelector = Instance._controllersFactory.CreateElectricalEquipmentSelector());
            set => Instance._electricalEquipmentSelector = value;
        }

        public static IElectricalSettings ElectricalSettings
        {
            // Backed by a static field, so the settings survive Dispose and a new Create, and are
            // reused by later instances whatever factory they carry.
            get => _electricalSettings ?? (_electricalSettings = Instance._controllersFactory.CreateElectricalSettingsController());
            set => _electricalSettings = value;
        }

        public IElectricalSettings InstanceElectricalSettings
        {
            get => _electricalSettings ?? (_electricalSettings = _controllersFactory.CreateElectricalSettingsController());
        }

        public static IFamilyLoader FamilyLoader
        {
            get => Instance._familyLoader ?? (Instance._familyLoader = Instance._controllersFactory.CreateFamilyLoader());
            set => Instance._familyLoader = value;
        }

        public static IHostDevicesController HostDevicesController
        {
            get => Instance._hostDevicesController ?? (Instance._hostDevicesController = Instance._controllersFactory.CreateHostDevicesController());
            set => Instance._hostDevicesController = value;
        }

        public IHostDevicesController InstanceHostDevicesController
        {
            get => _hostDevicesController ?? (_hostDevicesController = _controllersFactory.CreateHostDevicesController());
        }

        public static ISaveable LoadClassificationSaveController
        {
            get => Instance._loadClassificationSaveController ?? (Instance._loadClassificationSaveController = Instance._controllersFactory.CreateLoadClassificationController());
            set => Instance._loadClassificationSaveController = value;
        }

        public static IPreviewController PreviewController
        {
            get => Instance._previewController ?? (Instance._previewController = Instance._controllersFactory.CreatePreviewController());
            set => Instance._previewController = value;
        }

        public static IReportDirector ReportDirector
        {
            get => Instance._reportDirector ?? (Instance._reportDirector = Instance._controllersFactory.CreateReportDirector());
            set => Instance._reportDirector = value;
        }

        public static ISettingStorage SettingStorage
        {
            // Static like the electrical settings: built once by the factory current at first
            // read, then shared.
            get => _settingStorage ?? (_settingStorage = Instance._controllersFactory.CreateSettingStorage());
            set => _settingStorage = value;
        }

        public static ISpareCircuitsController SpareCircuitsController
        {
            get => Instance._spareCircuitsController ?? ( Instance._spareCircuitsController = Instance._controllersFactory.CreateSpareCircuitsController());
            set => Instance._spareCircuitsController = value;
        }


        /// <summary>
        /// Static initializers run in textual order, so LocalData must stay above the paths built
        /// from it; StatsPath is used by both Create overloads.
        /// </summary>
        public static string LocalData { get; } = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), AppInfo.Name);
        public static string StatsPath { get; } = Path.Combine(LocalData, @"Stats");
        public static string ProxySettingPath { get; } = Path.Combine(LocalData, @"ProxySetting.json");
        public static string TokenPath { get; } = Path.Combine(LocalData, @"Token.txt");
        public static string WebViewUserData { get; } = Path.Combine(LocalData, @"WebViewUserData");


        public static IUpdateController UpdateController
        {
            get => Instance._updateController ?? (Instance._updateController = Instance._controllersFactory.CreateUpdateController());
            set => Instance._updateController = value;
        }

        public IUpdateController InstanceUpdateController
        {
            get => _updateController ?? (_updateController = _controllersFactory.CreateUpdateController());
        }

        public static IViewController ViewController
        {
            // Built directly, so this works even without a controllers factory.
            get => Instance._viewController ?? (Instance._viewController = new ViewController());
            set => Instance._viewController = value;
        }

        public static IWarningsController WarningsController
        {
            get => Instance._warningsController ?? (Instance._warningsController = Instance._controllersFactory.CreateWarningsController());
            set => Instance._warningsController = value;
        }

        public IWarningsController InstanceWarningsController
        {
            get => _warningsController ?? (_warningsController = _controllersFactory.CreateWarningsController());
        }


        public static void WriteExternalCommandException(Exception exception)
        {
            // Logged whether or not an instance exists.
            Logger.Error(exception);

            if (_instance == null)
                return;

            // Logs the command as cancelled and clears its name, so a later Dispose passes a null
            // name to LogMethodDone.
            Logger.LogMethodCancel(Instance._commandName);
            Instance._commandName = null;
        }


        public static void Destroy()
        {
            // Does nothing when no instance exists.
            _instance?.Dispose();
        }


        public void Dispose()
        {
            // Outside Revit mode nothing is saved or disposed and Instance stays set.
            if (!StartConfiguration.IsRevitMode)
                return;

            // Null-conditional calls touch only objects already created; using the static
            // properties here would create new ones and then save them.
            _cultureController?.Dispose();
            _statisticsController?.SaveCommandExecutionTime();
            _reportDirector?.Save();
            _updateController?.UpdateLoadClassification();
            _updateController?.UpdateLockedElementPropertyNames();
            _loadClassificationSaveController?.Save();
            _spareCircuitsController?.Save();
            _devicesController?.Dispose();
            _hostDevicesController?.Dispose();
            _previewController?.Dispose();
            _warningsController?.Dispose();

            // Runs even when the instance came from Create(string), whose constructor did not call
            // ElectricalData.Create.
            ElectricalData.Destroy();

            ElementsController.SytaDorController = null;

            Logger.LogMethodDone(_commandName);

            // Clears the static reference only if it still points here, so disposing an older
            // instance after a newer Create leaves the newer one in place.
            if (ReferenceEquals(_instance, this))
                _instance = null;
        }


        /// <summary>
        /// Static, unlike the fields below, so these two are shared by all instances.
        /// </summary>
        private static IElectricalSettings _electricalSettings;
        private static ISettingStorage _settingStorage;

        private readonly IControllersFactory _controllersFactory;
        private IDevicesController _devicesController;
        private CultureController _cultureController;
        private IBuildingData _buildingData;
        private ICableRoutingController _cableRoutingController;
        private IDevicesManager _devicesManager;
        private IDeviceToJsonConverter _deviceToJsonConverter;
        private IElectricalCalculator _electricalCalculator;
        private IElectricalEquipmentSelector _electricalEquipmentSelector;
        private IFamilyLoader _familyLoader;
        private IHostDevicesController _hostDevicesController;
        private IPreviewController _previewController;
        private IReportDirector _reportDirector;
        private IRevitElementController _revitElementController;
        private IRevitFamiliesData _revitFamiliesData;
        private ISaveable _loadClassificationSaveController;
        private IScheduleController _scheduleController;
        private ISelectionData _selectionData;
        private ISheetsData _sheetsData;
        private ISpareCircuitsController _spareCircuitsController;
        private IViewController _viewController;
        private IWarningsController _warningsController;
        private IUpdateController _updateController;
        /// <summary>
        /// Stays null for instances from Create(string) until SelectedElementsIds is set.
        /// </summary>
        private List<int> _selectedElementsIds;
        private StatisticsController _statisticsController;
        /// <summary>
        /// Set by Create and cleared by WriteExternalCommandException; used in log calls.
        /// </summary>
        private string _commandName;
    }
}
