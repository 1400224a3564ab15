/*
 * Drives a circuit diagram editor for one electrical container, either a panel or a circuit,
 * exposing its cable, circuit breaker, parent breaker, additional and auxiliary devices to the
 * view. Setting ElectricalDeviceContainer fixes Mode, which picks the shared circuit or panel
 * devices view model that most methods forward to. Commands and Add methods set the shared
 * DeviceController.SelectMode, open the devices table with a callback and fill its product models.
 * When the user picks a product, SetNewDevice refines the mode from the device type and SetDevice
 * dispatches on that mode to create and store the matching instance. After changes to the devices,
 * HostDevices lets the hosting controller lay out the container's devices again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Input;
using DraneDex.Controllers;
using DraneDex.Helpers.Common;
using DraneDex.Model.Elements.Devices.ConcreteDevices;
using DraneDex.Model.Interfaces.Common;
using DraneDex.Model.Interfaces.Controllers;
using DraneDex.Model.Interfaces.Devices;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Electrical.Enums;
using DraneDex.Model.Interfaces.Enums.Devices;
using UserInterface = DraneDex.Resources.Common.UserInterface;
using DraneDex.ServicePrograms.Logger;
using DraneDex.UI.DeviceManager;
using DraneDex.UI.DeviceManager.Interfaces;
using DraneDex.UI.DeviceManager.ViewModels;
using DraneDex.UI.Helpers.ViewModels;

namespace DraneDex.UI.MainWindow.ElectricalDataView.ViewModel
{
    /// <summary>
    /// Serves both the circuit and the panel diagram, switching behaviour on Mode, and acts as the
    /// devices manager view model for the device tables.
    /// </summary>
    public class CircuitDiagramViewModel : BaseElectricalViewModel, IDevicesManagerViewModel
    {
        /// <summary>
        /// The base constructor receives the static instance as it stood before this object, which
        /// is null for the first one. The field then points at this object, so the container comes
        /// from this view model's own circuit.
        /// </summary>
        public CircuitDiagramViewModel() : base(ElectricalType.ElectricalCircuit, instance)
        {
            instance = this;
            // Goes through the ElectricalDeviceContainer setter, so Mode, the breaker and cable
            // instances and the scheme notes are all set up during construction.
            ElectricalDeviceContainer = instance.ElectricalCircuit.Devices;
        }

        #region Properties

        /// <summary>
        /// Holds the most recently constructed view model and is overwritten by each new one.
        /// </summary>
        private static CircuitDiagramViewModel instance;

        private IElectricalDeviceContainer _electricalDeviceContainer;

        /// <summary>
        /// Read through the controller on every access rather than cached, so it always reflects
        /// the controller's current manager.
        /// </summary>
        private static IDevicesManager DevicesManager => SytaDorController.DevicesManager;

        public IElectricalDeviceContainer ElectricalDeviceContainer
        {
            get => _electricalDeviceContainer;
            // SetProperties must run before SetPowerElectrical, because SetProperties sets Mode
            // and SetPowerElectrical reads the Mode-dependent CircuitDevicesViewModel. Width, load
            // class and circuit properties are raised because they all derive from the new
            // container.
            set
            {
                _electricalDeviceContainer = value;
                SetProperties();
                SetPowerElectrical();
                OnPropertyChanged(nameof(ElectricalDeviceContainer));
                OnPropertyChanged(nameof(WiresWidth));
                OnPropertyChanged(nameof(PowerElectrical));
                OnPropertyChanged(nameof(ElectricalPanel));
                OnPropertyChanged(nameof(ElectricalCircuit));
                OnPropertyChanged(nameof(ThreePhasesElectricalCircuit));
                OnPropertyChanged(nameof(LoadClassificationName));
            }
        }

        /// <summary>
        /// Derives the panel, circuit and Mode from the container's reference electrical. A null
        /// reference leaves the previous panel, circuit and Mode in place. Any other type throws.
        /// </summary>
        private void SetProperties()
        {
            switch (ElectricalDeviceContainer.ReferenceElectrical)
            {
                case IElectricalPanel electricalPanel:
                    ElectricalPanel = electricalPanel;
                    // In panel mode the circuit is the panel's own feeding circuit, which is where
                    // the parent breaker and cable live.
                    ElectricalCircuit = ElectricalPanel?.ElectricalCircuit;
                    Mode = DevicesManagerMode.PowerElectricalPanel;
                    break;
                case IElectricalCircuit electricalCircuit:
                    ElectricalCircuit = electricalCircuit;
                    Mode = DevicesManagerMode.PowerElectricalCircuit;
                    break;
                case null:
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(ElectricalDeviceContainer), ElectricalDeviceContainer,
                                                          new ArgumentOutOfRangeException().Message);
            }

            // Must follow the switch, since the getter throws unless Mode is one of the two power
            // modes.
            CircuitDevicesViewModel.Mode = Mode;

            // These assignments go through the setters, so each value is also written back to the
            // circuit or container it was read from and its change is raised.
            CableInstance            = ElectricalCircuit?.Devices.CableInstance;
            CircuitBreakerInstance   = ElectricalDeviceContainer?.CircuitBreakerInstance;
            ParentCircuitBreakerInstance = ElectricalCircuit?.Devices.CircuitBreakerInstance;
        }

        /// <summary>
        /// Passes the container to the active devices view model and shows the notes of the
        /// reference electrical. It throws if Mode is neither power mode, which happens when no
        /// container reference has ever set it.
        /// </summary>
        private void SetPowerElectrical()
        {
            CircuitDevicesViewModel.ElectricalDeviceContainer = ElectricalDeviceContainer;

            if (PowerElectrical != null)
                SetSchemeNotes(PowerElectrical.ReferenceElectrical.SchemeNotes);

            switch (Mode)
            {
                case DevicesManagerMode.PowerElectricalCircuit:
                    break;
                case DevicesManagerMode.PowerElectricalPanel:
                    break;

                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Circuit mode uses the circuit devices view model and panel mode uses the panel devices
        /// view model, both owned by ViewModelController. Any other Mode throws, so this must not
        /// be read before Mode is set.
        /// </summary>
        private CircuitDevicesViewModel CircuitDevicesViewModel
        {
            get
            {
                switch (Mode)
                {
                    case DevicesManagerMode.PowerElectricalCircuit:
                        return ViewModelController.CircuitDevicesViewModel;
                    case DevicesManagerMode.PowerElectricalPanel:
                        return ViewModelController.PanelDevicesViewModel;

                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }
        public DevicesManagerMode Mode { get; private set; }

        public SelectMode SelectMode { get; set; }


        public IPowerElectrical PowerElectrical => ElectricalDeviceContainer?.ReferenceElectrical.PowerElectrical;

        /// <summary>
        /// Reads the phases of the feeding circuit rather than of PowerElectrical, so in panel mode
        /// it describes the circuit that feeds the panel.
        /// </summary>
        public IElectricalThreePhases ThreePhasesElectricalCircuit =>
            ElectricalCircuit.PowerElectrical?.ThreePhases;

        /// <summary>
        /// Falls back to single phase when there is no power electrical, which drives the button
        /// layout values below.
        /// </summary>
        public PhasesNumber PhasesNumber => PowerElectrical?.PhasesNumber ?? PhasesNumber.One;

        public ObservableCollection<int> CablesNumbers =>
            ViewModelController.ElectricalDataViewModel.CablesNumbers;

        /// <summary>
        /// When there is no container, a fresh empty collection is returned on each read, so items
        /// added to it are not kept anywhere.
        /// </summary>
        public ObservableCollection<IDeviceInstance> AdditionalPowerDevices =>
            ElectricalDeviceContainer?.AdditionalDevices ??
            new ObservableCollection<IDeviceInstance>();

        public IDeviceInstance PowerTagInstance { get; set; }


        /// <summary>
        /// Three-phase diagrams draw more wires, so the button sits at 260 instead of 200 and the
        /// power device button is 146 high instead of 86.
        /// </summary>
        public double AddAuxiliaryDeviceButtonPosition => PhasesNumber == PhasesNumber.Three ? 260 : 200;

        public double AddPowerDeviceButtonHeight => PhasesNumber == PhasesNumber.Three ? 146 : 86;

        /// <summary>
        /// With manual setup the container's own classification is shown. Otherwise the feeding
        /// circuit's classification is used, falling back to the container's own when the circuit
        /// or its classification is missing.
        /// </summary>
        public string LoadClassificationName
        {
            get => PowerElectrical?.IsManualSetupLoadClassification == true 
                ? PowerElectrical.LoadClassification?.Name 
                : ElectricalCircuit?.PowerElectrical.LoadClassification?.Name ?? PowerElectrical?.LoadClassification?.Name;
        }

        public void RefreshLoadClassificationName() => OnPropertyChanged(nameof(LoadClassificationName));

        public string SchemeNotes { get; set; }

        /// <summary>
        /// Prefixes the notes with the localised Notes label, for example "Notes: text", and raises
        /// the change so the diagram text updates.
        /// </summary>
        public void SetSchemeNotes(string notes)
        {
            SchemeNotes = UserInterface.Dictionary.Notes + ": " + notes;
            OnPropertyChanged(nameof(SchemeNotes));
        }

        private IDeviceInstance _cableInstance;

        /// <summary>
        /// Stores the instance on the circuit's devices as well as locally, and raises Cable and
        /// NeutralWire because both derive from it.
        /// </summary>
        public IDeviceInstance CableInstance
        {
            get => _cableInstance;
            set
            {
                _cableInstance = value;
                if(ElectricalCircuit != null) ElectricalCircuit.Devices.CableInstance = CableInstance;
                OnPropertyChanged(nameof(CableInstance));
                OnPropertyChanged(nameof(Cable));
                OnPropertyChanged(nameof(NeutralWire));
            }
        }

        public IPowerCable Cable => CableInstance?.Device as IPowerCable;

        private IDeviceInstance _circuitBreakerInstance;

        /// <summary>
        /// Written to the container as a switch disconnector instance, so an instance of another
        /// type is stored there as null while still kept locally. WiresWidth is raised because the
        /// breaker changes the drawn width.
        /// </summary>
        public IDeviceInstance CircuitBreakerInstance
        {
            get => _circuitBreakerInstance;
            set
            {
                _circuitBreakerInstance = value;
                if (ElectricalDeviceContainer != null)
                    ElectricalDeviceContainer.CircuitBreakerInstance = CircuitBreakerInstance as ISwitchDisconnectorInstance;
                OnPropertyChanged(nameof(CircuitBreakerInstance));
                OnPropertyChanged(nameof(CircuitBreaker));
                OnPropertyChanged(nameof(WiresWidth));
            }
        }

        public ISwitchDisconnector CircuitBreaker => CircuitBreakerInstance?.Device as ISwitchDisconnector;

        private IDeviceInstance _parentCircuitBreakerInstance;

        /// <summary>
        /// Only in panel mode is the value written back to the feeding circuit's breaker. In
        /// circuit mode it is kept locally.
        /// </summary>
        public IDeviceInstance ParentCircuitBreakerInstance
        {
            get => _parentCircuitBreakerInstance;
            set
            {
                _parentCircuitBreakerInstance = value;

                if (Mode == DevicesManagerMode.PowerElectricalPanel && ElectricalCircuit != null)
                    ElectricalCircuit.Devices.CircuitBreakerInstance = ParentCircuitBreakerInstance as ISwitchDisconnectorInstance;

                OnPropertyChanged(nameof(ParentCircuitBreakerInstance));
                OnPropertyChanged(nameof(ParentCircuitBreaker));
            }
        }

        public ISwitchDisconnector ParentCircuitBreaker => ParentCircuitBreakerInstance?.Device as ISwitchDisconnector;

        /// <summary>
        /// Reloads the parent breaker from the circuit's devices through the setter, so bindings
        /// are notified.
        /// </summary>
        public void RefreshParentCircuitBreaker() => ParentCircuitBreakerInstance = ElectricalCircuit?.Devices.CircuitBreakerInstance;

        private bool _circuitBreakerAuxiliaryLever;

        public bool CircuitBreakerAuxiliaryLever
        {
            get => _circuitBreakerAuxiliaryLever;
            set
            {
                _circuitBreakerAuxiliaryLever = value;
                OnPropertyChanged(nameof(CircuitBreakerAuxiliaryLever));
            }
        }

        /// <summary>
        /// True when there is no cable or the cable core count is anything other than 4, so a
        /// 4-core cable is the only case drawn without a neutral wire, for example 5 cores gives
        /// true.
        /// </summary>
        public bool NeutralWire => Cable?.Cores != 4;

        /// <summary>
        /// Starts at 170, adds 110 when a breaker device exists and 80 more when the breaker
        /// instance carries additional devices, for example 170 + 110 + 80 = 360.
        /// </summary>
        public double WiresWidth =>
            170 + (CircuitBreaker != null ? 110 : 0) +
            (CircuitBreakerInstance?.AdditionalDevices.Any() == true ? 80 : 0);

        /// <summary>
        /// The instance last picked in the diagram, which SetCurrentTransformer uses to find the
        /// energy meter whose transformers get replaced.
        /// </summary>
        public IDeviceInstance CurrentDeviceInstance { get; set; }


        private bool _isNewAdditionalPowerDevice;

        public bool IsNewAdditionalPowerDevice
        {
            get => _isNewAdditionalPowerDevice;
            set
            {
                _isNewAdditionalPowerDevice = value;
                OnPropertyChanged(nameof(IsNewAdditionalPowerDevice));
            }
        }

        private bool _isNewAuxiliaryDevice;

        public bool IsNewAuxiliaryDevice
        {
            get => _isNewAuxiliaryDevice;
            set
            {
                _isNewAuxiliaryDevice = value;
                OnPropertyChanged(nameof(IsNewAuxiliaryDevice));
            }
        }

        private bool _isSelectedCircuitBreaker;

        public bool IsSelectedCircuitBreaker
        {
            get => _isSelectedCircuitBreaker;
            set
            {
                _isSelectedCircuitBreaker = value;
                OnPropertyChanged(nameof(IsSelectedCircuitBreaker));
            }
        }

        private bool _isSelectedCable;

        public bool IsSelectedCable
        {
            get => _isSelectedCable;
            set
            {
                _isSelectedCable = value;
                OnPropertyChanged(nameof(IsSelectedCable));
            }
        }

        private bool _isSelectedParentCircuitBreaker;

        public bool IsSelectedParentCircuitBreaker
        {
            get => _isSelectedParentCircuitBreaker;
            set
            {
                _isSelectedParentCircuitBreaker = value;
                OnPropertyChanged(nameof(IsSelectedParentCircuitBreaker));
            }
        }

        private bool _isSelectedPowerTag;

        public bool IsSelectedPowerTag
        {
            get => _isSelectedPowerTag;
            set
            {
                _isSelectedPowerTag = value;
                OnPropertyChanged(nameof(IsSelectedPowerTag));
            }
        }

        public void RefreshElectricalCircuit() => OnPropertyChanged(nameof(ElectricalCircuit));

        #endregion

        #region Commands

        /// <summary>
        /// Each read of a command property builds a new handler. The same pattern repeats in the
        /// commands below: set the select mode, clear selections, drop the current instance, flag
        /// what is being added, then open the devices table with a callback and the product models
        /// for that mode.
        /// </summary>
        public ICommand AddParentCircuitBreakerCommand
        {
            get
            {
                return new CommandHandler
                {
                    CanExecuteFunc = () => ElectricalCircuit != null,

                    CommandAction = () =>
                    {
                        try
                        {
                            DeviceController.SelectMode = SelectMode.Circuit;
                            CancelSelections();
                            CurrentDeviceInstance = null;
                            IsSelectedParentCircuitBreaker = true;
                            // Picks from this table go to SetParentCircuitBreaker instead of
                            // SetNewDevice, so the chosen breaker becomes the parent breaker.
                            ContentViewModel.SetDevicesTableView(SetParentCircuitBreaker, GetValidDevices);
                            ViewModelController.DevicesTableViewModel.SetProductModels(DeviceController.SelectMode,
                                PowerElectrical, null);
                        }
                        catch(Exception exception)
                        {
                            Logger.Error(exception);
                        }
                    },
                };
            }
        }

        public ICommand AddPowerDeviceCommand
        {
            get
            {
                return new CommandHandler
                {
                    CanExecuteFunc = () => true,

                    CommandAction = () =>
                    {
                        try
                        {
                            // Without a breaker the short additional devices mode is used.
                            // SetDevice routes that mode to the circuit breaker path, so the first
                            // pick becomes the breaker.
                            DeviceController.SelectMode = CircuitBreaker == null ? SelectMode.NewAdditionalDevicesShort : SelectMode.NewAdditionalDevices;
                            CancelSelections();
                            CurrentDeviceInstance = null;
                            IsNewAdditionalPowerDevice = true;
                            ContentViewModel.SetDevicesTableView(SetNewDevice, GetValidDevices);
                            ViewModelController.DevicesTableViewModel.SetProductModels(DeviceController.SelectMode, 
                                PowerElectrical, null);
                        }
                        catch(Exception exception)
                        {
                            Logger.Error(exception);
                        }
                    },
                };
            }
        }

        public ICommand AddCableCommand
        {
            get
            {
                return new CommandHandler
                {
                    CanExecuteFunc = () => PowerElectrical != null,

                    CommandAction = () =>
                    {
                        try
                        {
                            DeviceController.SelectMode = SelectMode.NewPowerCable;
                            CancelSelections();
                            CurrentDeviceInstance = null;
                            IsSelectedCable = true;
                            ContentViewModel.SetDevicesTableView(SetNewDevice, GetValidDevices);
                            ViewModelController.DevicesTableViewModel.SetProductModels(DeviceController.SelectMode, 
                                PowerElectrical, null);
                        }
                        catch(Exception exception)
                        {
                            Logger.Error(exception);
                        }
                    },
                };
            }
        }

        public ICommand AddAuxiliaryDeviceCommand
        {
            get
            {
                return new CommandHandler
                {
                    CanExecuteFunc = () => PowerElectrical != null,

                    CommandAction = () =>
                    {
                        try
                        {
                            // Only writes a debug log entry and does not open a device table.
                            Logger.Debug(nameof(AddAuxiliaryDeviceCommand));
                        }
                        catch(Exception exception)
                        {
                            Logger.Error(exception);
                        }
                    },
                };
            }
        }

        public ICommand DeleteCableCommand
        {
            get
            {
                // Enabled whenever a container exists, but the delete runs on the feeding
                // circuit's devices, so nothing happens when there is no circuit.
                return new CommandHandler
                {
                    CanExecuteFunc = () => ElectricalDeviceContainer != null,

                    CommandAction = () =>
                    {
                        try
                        {
                            ElectricalCircuit?.Devices.DeleteCable();
                        }
                        catch (Exception exception)
                        {
                            Logger.Error(exception);
                        }
                    },
                };
            }
        }

        public ICommand DeletePowerElectricalCircuitBreakerCommand
        {
            get
            {
                return new CommandHandler
                {
                    CanExecuteFunc = () => ElectricalCircuit != null,

                    CommandAction = () =>
                    {
                        try
                        {
                            // Goes through the setter, so the feeding circuit's breaker is cleared
                            // only in panel mode.
                            ParentCircuitBreakerInstance = null;
                        }
                        catch (Exception exception)
                        {
                            Logger.Error(exception);
                        }
                    },
                };
            }
        }

        public ICommand EditCommentsCommand
        {
            get
            {
                return new CommandHandler
                {
                    CanExecuteFunc = () => PowerElectrical != null,

                    CommandAction = () =>
                    {
                        try
                        {
                            // Opens the comment editor with the current notes. Saving calls
                            // SaveSchemeNotesAction with the edited text.
                            ContentViewModel.SetEditCommentsView(PowerElectrical.ReferenceElectrical.SchemeNotes,
                                                                 SaveSchemeNotesAction);
                        }
                        catch (Exception exception)
                        {
                            Logger.Error(exception);
                        }
                    },
                };
            }
        }

        /// <summary>
        /// Ignores the call when there is no power electrical. Otherwise it stores the text,
        /// updates the displayed notes and refreshes the diagram according to Mode, throwing for
        /// any other Mode.
        /// </summary>
        public void SaveSchemeNotesAction(string text)
        {
            if (PowerElectrical == null) return;
            PowerElectrical.ReferenceElectrical.SchemeNotes = text;
            SetSchemeNotes(PowerElectrical.ReferenceElectrical.SchemeNotes);

            // få refresha toppen och botten i diagrammet.
            switch (Mode)
            {
                case DevicesManagerMode.PowerElectricalCircuit:
                    ContentViewModel.SetCircuitView(ElectricalCircuit);
                    break;

                case DevicesManagerMode.PowerElectricalPanel:
                    ContentViewModel.ResetTopBlockView();
                        break;

                default:
                    throw new ArgumentOutOfRangeException(nameof(Mode), Mode, new ArgumentOutOfRangeException().Message);
            }
        }

        public ICommand GoToElectricalCircuitCommand
        {
            get
            {
                return new CommandHandler
                {
                    CanExecuteFunc = () => ElectricalCircuit != null,

                    CommandAction = () =>
                    {
                        try
                        {
                            // Keeps the circuit read before the panel selection is changed, and
                            // the circuit view is then opened with that reference.
                            var elCircuit = ElectricalCircuit;
                            ViewModelController.ElectricalDataViewModel.SelectedElectricalPanel =
                                ElectricalCircuit.ElectricalPanel;
                            ContentViewModel.SetCircuitView(elCircuit);
                        }
                        catch(Exception exception)
                        {
                            Logger.Error(exception);
                        }
                    },
                };
            }
        }

        public ICommand GoToElectricalPanelCommand
        {
            get
            {
                return new CommandHandler
                {
                    CanExecuteFunc = () => ElectricalCircuit != null,

                    CommandAction = () =>
                    {
                        try
                        {
                            ViewModelController.ElectricalDataViewModel.SelectedElectricalPanel =
                                ElectricalCircuit.ElectricalPanel;
                        }
                        catch(Exception exception)
                        {
                            Logger.Error(exception);
                        }
                    },
                };
            }
        }

        public ICommand LoadClassificationCommand
        {
            get
            {
                return new CommandHandler
                {
                    CanExecuteFunc = () => ElectricalPanel != null && ElectricalPanel.ElectricalType != ElectricalType.Reserved,

                    CommandAction = () =>
                    {
                        try
                        {
                            ContentViewModel.SetDemandFactorView(PowerElectrical);
                            // Raised because the demand factor view can change the panel data that
                            // the button text is built from.
                            OnPropertyChanged(nameof(SelectPanelButtonText));
                        }
                        catch(Exception exception)
                        {
                            Logger.Error(exception);
                        }
                    },
                };
            }
        }

        public ICommand OpenSelectionStandardLowVoltageCompletePanelCommand
        {
            get
            {
                return new CommandHandler
                {
                    CanExecuteFunc = () => ElectricalPanel != null && ElectricalPanel.ElectricalType != ElectricalType.Reserved,

                    CommandAction = () =>
                    {
                        try
                        {
                            ContentViewModel.SetSelectStandardLowVoltageCompletePanelView(ElectricalPanel);
                            OnPropertyChanged(nameof(SelectPanelButtonText));
                        }
                        catch(Exception exception)
                        {
                            Logger.Error(exception);
                        }
                    },
                };
            }
        }

        public ICommand PickCableCommand
        {
            get
            {
                // Enabled whenever a container exists. PickDeviceInstance with a null cable
                // instance opens the table in the None select mode.
                return new CommandHandler
                {
                    CanExecuteFunc = () => ElectricalDeviceContainer != null,

                    CommandAction = () =>
                    {
                        try
                        {
                            CancelSelections();
                            IsSelectedCable = true;
                            PickDeviceInstance(CableInstance);
                        }
                        catch(Exception exception)
                        {
                            Logger.Error(exception);
                        }
                    },
                };
            }
        }

        public ICommand PickCircuitBreakerCommand
        {
            get
            {
                return new CommandHandler
                {
                    CanExecuteFunc = () => true,

                    CommandAction = () =>
                    {
                        try
                        {
                            // Unlike the cable command, this one does not clear the existing
                            // selections before picking.
                            PickDeviceInstance(CircuitBreakerInstance);
                        }
                        catch(Exception exception)
                        {
                            Logger.Error(exception);
                        }
                    },
                };
            }
        }

        public ICommand PickParentCircuitBreakerCommand
        {
            get
            {
                return new CommandHandler
                {
                    CanExecuteFunc = () => true,

                    CommandAction = () =>
                    {
                        try
                        {
                            PickParentDeviceInstance();
                        }
                        catch(Exception exception)
                        {
                            Logger.Error(exception);
                        }
                    },
                };
            }
        }

        #endregion

        #region Methods

        private bool _addAuxiliaryDeviceVisibility;

        public bool AddAuxiliaryDeviceVisibility
        {
            get => _addAuxiliaryDeviceVisibility;
            set
            {
                _addAuxiliaryDeviceVisibility = value;
                OnPropertyChanged(nameof(AddAuxiliaryDeviceVisibility));
            }
        }

        #region AdditionalDevice

        /// <summary>
        /// Opens the table for adding an additional device. The product list is filtered against
        /// the breaker and the additional devices that already exist, and the container must be set
        /// or the reference read throws.
        /// </summary>
        public void AddAdditionalDevice()
        {
            IsNewAdditionalPowerDevice = true;
            DeviceController.SelectMode = SelectMode.AdditionalDevices;
            ContentViewModel.SetDevicesTableView(SetNewDevice, GetValidDevices);
            ViewModelController.DevicesTableViewModel.SetAdditionalPowerProductModels(CircuitBreaker, ExistAdditionalDevices, null, ElectricalDeviceContainer.ReferenceElectrical.IsElectricalPanel);
        }

        /// <summary>
        /// Lists the breaker instance's additional devices first and then the container's, using an
        /// empty collection for either one that is missing.
        /// </summary>
        private List<IDeviceInstance> ExistAdditionalDevices =>
            (CircuitBreakerInstance?.AdditionalDevices ?? new ObservableCollection<IDeviceInstance>())
            .Concat(ElectricalDeviceContainer?.AdditionalDevices ?? new ObservableCollection<IDeviceInstance>()).ToList();
        #endregion
        #region SelectStandardLowVoltageCompletePanel

        public void RefreshSelectPanelButtonText()
        {
            OnPropertyChanged(nameof(SelectPanelButtonText));
        }

        /// <summary>
        /// Shows the product type of the first cabinet once the panel has cabinets, and null when
        /// that cabinet has no product. Without cabinets, or without a panel, it shows the
        /// localised select panel text.
        /// </summary>
        public string SelectPanelButtonText => ElectricalPanel?.Cabinets.Any() == true ?
            ElectricalPanel.Cabinets.FirstOrDefault()?.Product?.Type : 
            UserInterface.ButtonTexts.SelectPanel;

        #endregion
        #region AuxiliaryDevice

        /// <summary>
        /// Sets the auxiliary mode so that the picked device is routed to SetAuxiliaryDevice. The
        /// models offered depend on the current breaker instance.
        /// </summary>
        public void AddAuxiliaryDevice()
        {
            IsNewAuxiliaryDevice = true;
            DeviceController.SelectMode = SelectMode.AuxiliaryDevices;
            ContentViewModel.SetDevicesTableView(SetNewDevice, GetValidDevices);
            ViewModelController.DevicesTableViewModel.SetAuxiliaryProductModels(CircuitBreakerInstance, null);
        }

        #endregion
        #region CircuitBreaker

        public void AddCircuitBreaker()
        {
            // Section panels use the short additional devices mode. Both modes end in
            // SetCircuitBreakerDevice when a device is picked.
            DeviceController.SelectMode = ElectricalDeviceContainer.ReferenceElectrical.ElectricalType == ElectricalType.ElectricalSectionPanel ? SelectMode.NewAdditionalDevicesShort : SelectMode.Circuit;
            ContentViewModel.SetDevicesTableView(SetNewDevice, GetValidDevices);
            ViewModelController.DevicesTableViewModel.SetProductModels(DeviceController.SelectMode,
                PowerElectrical, null);
        }

        public void DeleteCircuitBreaker()
        {
            // The select mode is reset first so that a later pick does not reuse the breaker mode
            // after the breaker is gone.
            DeviceController.SelectMode = SelectMode.None;
            ElectricalDeviceContainer?.DeleteCircuitBreaker();
            ContentViewModel.ResetBottomBlockView();
        }

        #endregion

        #region Common

        #region Set

        /// <summary>
        /// A null pick is ignored. The mode is refined from the device type before dispatching, and
        /// the devices view model refreshes afterwards so the diagram shows the result.
        /// </summary>
        private void SetNewDevice(IDevice newDevice)
        {
            if (newDevice == null) return;

            RefreshSelectMode(newDevice);
            SetDevice(newDevice);
            CircuitDevicesViewModel.Refresh();
        }

        /// <summary>
        /// The first matching case wins, so energy meters and power tags get their own modes even
        /// if they also match a later type. Other devices keep the current mode, for example a
        /// breaker picked in Circuit mode.
        /// </summary>
        private static void RefreshSelectMode(IDevice newDevice)
        {
            switch (newDevice)
            {
                case IEnergyMeter _:
                    DeviceController.SelectMode = SelectMode.EnergyMeter;
                    break;
                case IPowerTag _:
                    DeviceController.SelectMode = SelectMode.PowerTagDevice;
                    break;
                case IAdditionalDevice _:
                    DeviceController.SelectMode = SelectMode.AdditionalDevices;
                    break;
            }
        }

        /// <summary>
        /// Each select mode maps to one setter. None does nothing, and any other mode throws with
        /// the mode's name as the message.
        /// </summary>
        private void SetDevice(IDevice newDevice)
        {
            switch (DeviceController.SelectMode)
            {
                case SelectMode.Circuit:
                case SelectMode.NewAdditionalDevicesShort:
                    SetCircuitBreakerDevice(newDevice);
                    break;
                case SelectMode.AdditionalDevices:
                case SelectMode.NewAdditionalDevices:
                case SelectMode.EnergyMeter:
                    SetAdditionalPowerDevice(newDevice);
                    break;
                case SelectMode.PowerTagDevice:
                    SetPowerTag(newDevice);
                    break;
                case SelectMode.CurrentTransformers:
                    SetCurrentTransformer(newDevice);
                    break;
                case SelectMode.AuxiliaryDevices:
                    SetAuxiliaryDevice(newDevice);
                    break;
                case SelectMode.NewPowerCable:
                    SetPowerCableDevice(newDevice);
                    break;
                case SelectMode.None:
                    break;

                default:
                    throw new ArgumentOutOfRangeException($"{DeviceController.SelectMode}");
            }
        }

        /// <summary>
        /// A device that is not a switch disconnector is ignored. A breaker is also refused when it
        /// clashes with existing auxiliary devices or duplicates a residual device, in which case
        /// nothing changes.
        /// </summary>
        private void SetCircuitBreakerDevice(IDevice newDevice)
        {
            if (!(newDevice is ISwitchDisconnector circuitBreaker)) return;
            if (ExistIncompatibleDevices(ElectricalDeviceContainer, newDevice)) return;
            SetCircuitBreaker(circuitBreaker);
            OnPropertyChanged(nameof(CircuitBreaker));
            OnPropertyChanged(nameof(WiresWidth));
        }

        /// <summary>
        /// The container must also be an additional device container, because the cast throws
        /// otherwise. Missing breaker auxiliary devices are treated as an empty list.
        /// </summary>
        private bool ExistIncompatibleDevices(IElectricalDeviceContainer deviceContainer, IDevice device) =>
            DevicesManager.ExistIncompatibleAuxiliaryDevices(device,
                                                             deviceContainer.CircuitBreakerInstance?.AuxiliaryDevices ??
                                                             new ObservableCollection<IDeviceInstance>()) ||
            DevicesManager.ExistDuplicateResidualDevice(device, ((IAdditionalDeviceContainer)deviceContainer).AdditionalDevices);

        private void SetPowerCableDevice(IDevice newDevice)
        {
            if (!(newDevice is IPowerCable powerCable)) return;
            SetPowerCable(powerCable);
            // Moves the highlight from the new additional device marker to the cable.
            IsNewAdditionalPowerDevice = false;
            IsSelectedCable = true;
        }

        private void SetPowerCable(IPowerCable powerCable)
        {
            // The instance id is the negated circuit id, or -1 without a circuit. The minus
            // applies before the null fallback, so an id of 7 gives -7.
            CableInstance = powerCable.CreateDeviceInstance(-ElectricalCircuit?.Id ?? -1);
            PickDeviceInstance(CableInstance);
        }

        /// <summary>
        /// Only file load errors are caught and logged here. Other exceptions reach the caller.
        /// </summary>
        private void SetCircuitBreaker(ISwitchDisconnector circuitBreaker)
        {
            try
            {
                // A null breaker gives a null instance, which the CircuitBreaker check below then
                // handles.
                CircuitBreakerInstance = circuitBreaker?.CreateDeviceInstance(-ElectricalDeviceContainer?.Id ?? -1);

                // Если производитель не задан - очищаем доп. устройства.
                if (CircuitBreaker == null)
                    ElectricalDeviceContainer?.AuxiliaryDevices.Clear();

                PickDeviceInstance(CircuitBreakerInstance);
                // Runs after PickDeviceInstance so that the breaker highlight set on the devices
                // view model on the next line survives.
                CancelSelections();
                CircuitDevicesViewModel.IsSelectedCircuitBreaker = true;
            }
            catch (FileLoadException ex)
            {
                Logger.Error(ex);
            }
            catch (FileNotFoundException ex)
            {
                Logger.Error(ex);
            }
        }

        /// <summary>
        /// Same flow as SetCircuitBreaker but for the feeding circuit. Any other exception is
        /// written to the debug output and the log instead of reaching the table callback.
        /// </summary>
        private void SetParentCircuitBreaker(IDevice circuitBreakerDevice)
        {
            try
            {
                if (circuitBreakerDevice == null) return;

                // Instance ids follow the negated circuit id rule, with -1 when there is no
                // circuit.
                ParentCircuitBreakerInstance = circuitBreakerDevice?.CreateDeviceInstance(-ElectricalCircuit?.Id ?? -1);

                // Если производитель не задан - очищаем доп. устройства.
                if (ParentCircuitBreaker == null)
                    ElectricalCircuit?.Devices.AuxiliaryDevices?.Clear();

                PickParentDeviceInstance();
            }
            catch (FileLoadException ex)
            {
                Logger.Error(ex);
            }
            catch (FileNotFoundException ex)
            {
                Logger.Error(ex);
            }
            catch (Exception e)
            {
                Debug.WriteLine(e);
                Logger.Error(e);
            }
        }

        /// <summary>
        /// Without a selected additional device the new device is added. With a selection it
        /// replaces that device, carrying over its current transformers when it is an energy meter.
        /// Either way the new instance becomes the selection.
        /// </summary>
        private void SetAdditionalPowerDevice(IDevice newDevice)
        {
            IDeviceInstance newDeviceInstance;

            if (CircuitDevicesViewModel.SelectedAdditionalDevice == null)
            {
                newDeviceInstance =
                    DevicesManager.AddAdditionalDeviceInstance(ElectricalDeviceContainer, newDevice);

                // Selections are cleared only when adding. On replace the selection is kept until
                // it is reassigned below.
                CancelSelections();

                AddCurrentTransformers(newDeviceInstance, new List<IDeviceInstance>());
                OnPropertyChanged(nameof(WiresWidth));
            }
            else
            {
                var existCurrentTransformers =
                    GetExistCurrentTransformers(CircuitDevicesViewModel.SelectedAdditionalDevice);

                newDeviceInstance = DevicesManager.ReplaceSelectedAdditionalDevice(
                    ElectricalDeviceContainer,
                    CircuitDevicesViewModel.SelectedAdditionalDevice,
                    newDevice);

                AddCurrentTransformers(newDeviceInstance, existCurrentTransformers);
            }
            HostDevices();

            CircuitDevicesViewModel.SelectedAdditionalDevice = newDeviceInstance;
        }

        private static ObservableCollection<IDeviceInstance> GetExistCurrentTransformers(
            IDeviceInstance selectedAdditionalDevice)
        {
            // Only the concrete EnergyMeter type passes its auxiliary devices on. For any other
            // device, or none, an empty list is returned.
            return selectedAdditionalDevice?.Device is EnergyMeter ? 
                selectedAdditionalDevice.AuxiliaryDevices : 
                new ObservableCollection<IDeviceInstance>();
        }

        /// <summary>
        /// Only energy meters without direct input need current transformers. Existing ones are
        /// reused. Otherwise the valid transformer with the lowest actual current across all
        /// product models is chosen.
        /// </summary>
        private void AddCurrentTransformers(IDeviceInstance newDeviceInstance, IList<IDeviceInstance> existCurrentTransformers)
        {
            if (!(newDeviceInstance.Device is IEnergyMeter energyMeter)) return;
            if (energyMeter.DirectInput) return;

            if (existCurrentTransformers.Any())
            {
                newDeviceInstance.AddAuxiliaryDevices(existCurrentTransformers);
            }
            else
            {
                var transformer = DevicesManager.AllCurrentTransformerProductModels.SelectMany(n =>
                    DevicesManager.GetValidCurrentTransformers(n, CircuitBreaker)).OrderBy(n => n?.ActualCurrent).FirstOrDefault();

                if (transformer != null)
                {
                    // One transformer is created per phase with ids 1 to 3, so a single-phase
                    // meter gets one and a three-phase meter gets three of the same model.
                    newDeviceInstance.AddAuxiliaryDevice(transformer.CreateDeviceInstance(1));
                    if (PhasesNumber == PhasesNumber.Three)
                    {
                        newDeviceInstance.AddAuxiliaryDevice(transformer.CreateDeviceInstance(2));
                        newDeviceInstance.AddAuxiliaryDevice(transformer.CreateDeviceInstance(3));
                    }
                }
            }
        }

        /// <summary>
        /// Applies only when the picked instance is a current transformer owned by an energy meter
        /// instance. Every transformer of that meter is replaced by the new model.
        /// </summary>
        private void SetCurrentTransformer(IDevice newDevice)
        {
            if (!(CurrentDeviceInstance?.Device is ICurrentTransformer) ||
                !(CurrentDeviceInstance?.Owner is IDeviceInstance deviceInstance) ||
                !(deviceInstance.Device is IEnergyMeter))
                return;

            for (var i = 0; i < deviceInstance.AuxiliaryDevices.Count; i++)
            {
                // Replacement instances are numbered from 1 in list order and are linked back to
                // the meter as their owner. For example, three transformers become ids 1, 2 and 3.
                var deviceInst = newDevice.CreateDeviceInstance(i + 1);
                deviceInstance.AuxiliaryDevices[i] = deviceInst;
                deviceInst.Owner = deviceInstance;
            }

            HostDevices();
        }

        /// <summary>
        /// Keeps at most one power tag on the breaker: the first existing one is removed before the
        /// new one is added. A breaker instance is required, since its additional devices are read
        /// directly.
        /// </summary>
        private void SetPowerTag(IDevice newDevice)
        {
            var existedPowerTag = CircuitBreakerInstance.AdditionalDevices.FirstOrDefault(n => n.Device is PowerTag);
            if (existedPowerTag != null) 
                CircuitBreakerInstance.AdditionalDevices.Remove(existedPowerTag);
      
            // The id is the count after removal. For example, three devices including an old tag
            // leave two, so the new tag gets id 2.
            var id = CircuitBreakerInstance.AdditionalDevices.Count;
            var powerTagInst = newDevice.CreateDeviceInstance(id);
            // A power tag takes the first of its own mounting locations. Any other device, or a
            // null first location, falls back to the location named "Bottom".
            powerTagInst.MountingLocation = (newDevice is PowerTag powerTag ? powerTag.MountingLocations.First() : null) ?? DevicesManager.GetMountingLocation("Bottom");
            CircuitBreakerInstance.AddAdditionalDevice(powerTagInst);

            HostDevices();
            OnPropertyChanged(nameof(WiresWidth));
        }

        /// <summary>
        /// Adds to the breaker instance when no auxiliary device is selected and replaces the
        /// selected one otherwise, mirroring SetAdditionalPowerDevice.
        /// </summary>
        private void SetAuxiliaryDevice(IDevice newDevice)
        {
            IDeviceInstance newDeviceInstance;

            if (CircuitDevicesViewModel.SelectedAuxiliaryDevice == null)
            {
                newDeviceInstance = DevicesManager.AddAuxiliaryDeviceInstance(CircuitBreakerInstance, newDevice);
                CancelSelections();
            }
            else
            {
                newDeviceInstance = DevicesManager.ReplaceSelectedAuxiliaryDevice(
                    CircuitBreakerInstance,
                    CircuitDevicesViewModel.SelectedAuxiliaryDevice,
                    newDevice);
            }

            // Отображать верхний рычаг, если хоть одно доп. устройство.
            HostDevices();
            CircuitDevicesViewModel.SelectedAuxiliaryDevice = newDeviceInstance;
            // The lever flag is taken from the container's auxiliary devices after hosting.
            CircuitBreakerAuxiliaryLever = ElectricalDeviceContainer.AuxiliaryDevices.Any();
        }


        /// <summary>
        /// A null instance is ignored. Otherwise existing selections are cleared before the
        /// instance is picked.
        /// </summary>
        private void SelectedDeviceSet(IDeviceInstance deviceInstance)
        {
            try
            {
                if (deviceInstance == null) return;

                CancelSelections();
                PickDeviceInstance(deviceInstance);
            }
            catch (Exception e)
            {
                Logger.Error(e);
            }
        }

        /// <summary>
        /// The select mode is taken from the picked device type, so the table callback SetNewDevice
        /// routes the next pick to the matching setter. A null instance gives the None mode.
        /// </summary>
        public void PickDeviceInstance(IDeviceInstance deviceInstance)
        {
            CurrentDeviceInstance = deviceInstance;
            SetCurrentDeviceSelectMode(deviceInstance?.Device);
            ContentViewModel.SetDevicesTableView(SetNewDevice, GetValidDevices);

            SetProductModelsTable(deviceInstance);
        }

        /// <summary>
        /// Always uses the Circuit mode and the SetParentCircuitBreaker callback, so a pick
        /// replaces the parent breaker rather than the container's own breaker.
        /// </summary>
        public void PickParentDeviceInstance()
        {
            CancelSelections();

            CurrentDeviceInstance = ParentCircuitBreakerInstance;

            DeviceController.SelectMode = SelectMode.Circuit;
            ContentViewModel.SetDevicesTableView(SetParentCircuitBreaker, GetValidDevices);

            SetProductModelsTable(ParentCircuitBreakerInstance);
            IsSelectedParentCircuitBreaker = true;
        }

        /// <summary>
        /// Additional, auxiliary, new additional and power tag modes get lists filtered by the
        /// current breaker. Every other mode uses the general list for the power electrical, with
        /// the picked device passed for comparison.
        /// </summary>
        private void SetProductModelsTable(IDeviceInstance deviceInstance)
        {
            switch (DeviceController.SelectMode)
            {
                case SelectMode.AdditionalDevices:
                    ViewModelController.DevicesTableViewModel.SetAdditionalPowerProductModels(CircuitBreaker, ExistAdditionalDevices, deviceInstance, ElectricalDeviceContainer.ReferenceElectrical.IsElectricalPanel);
                    break;

                case SelectMode.AuxiliaryDevices:
                    ViewModelController.DevicesTableViewModel.SetAuxiliaryProductModels(CircuitBreakerInstance, deviceInstance);
                    break;

                case SelectMode.NewAdditionalDevices:
                    ViewModelController.DevicesTableViewModel.SetPanelAdditionalProductModels(CircuitBreaker, ExistAdditionalDevices, deviceInstance, ElectricalDeviceContainer.ReferenceElectrical.IsElectricalPanel);
                    break;

                case SelectMode.PowerTagDevice:
                    ViewModelController.DevicesTableViewModel.SetPowerTagProductModels(CircuitBreaker);
                    break;

                default:
                    ViewModelController.DevicesTableViewModel.SetProductModels(
                        DeviceController.SelectMode, 
                        PowerElectrical,
                        deviceInstance?.Device);
                    break;
            }
        }

        /// <summary>
        /// Clears every highlight flag kept here and the selections held by the active devices view
        /// model, so it also needs a valid Mode.
        /// </summary>
        public void CancelSelections()
        {
            IsSelectedCable = false;
            IsSelectedParentCircuitBreaker = false;
            IsSelectedCircuitBreaker = false;
            IsSelectedPowerTag = false;
            IsNewAdditionalPowerDevice = false;
            IsNewAuxiliaryDevice = false;
            CircuitDevicesViewModel.CancelSelections(null);
        }

        public void HostDevices()
        {
            SytaDorController.HostDevicesController.HostDevices(ElectricalDeviceContainer);
        }

        #endregion
        #region Get

        /// <summary>
        /// Filters a product model's devices against the current power electrical and is passed to
        /// every devices table opened here.
        /// </summary>
        private IEnumerable GetValidDevices(IProductModel productModel) => DevicesManager.GetValidDevices(PowerElectrical, productModel);

        /// <summary>
        /// Broader than RefreshSelectMode: it also covers transformers, auxiliary devices, breakers
        /// and cables, and it resets the mode to None for unknown or null devices.
        /// </summary>
        private void SetCurrentDeviceSelectMode(IDevice device)
        {
            switch (device)
            {
                case IEnergyMeter _:
                    DeviceController.SelectMode = SelectMode.EnergyMeter;
                    break;

                case IPowerTag _:
                    DeviceController.SelectMode = SelectMode.PowerTagDevice;
                    break;

                case ICurrentTransformer _:
                    DeviceController.SelectMode = SelectMode.CurrentTransformers;
                    break;

                case IAdditionalDevice _:
                    DeviceController.SelectMode = SelectMode.AdditionalDevices;
                    break;

                case IAuxiliaryDevice _:
                    DeviceController.SelectMode = SelectMode.AuxiliaryDevices;
                    break;

                case ISwitchDisconnector _:
                    // A breaker maps to Circuit in circuit mode and to the short additional
                    // devices mode otherwise. Both are routed to SetCircuitBreakerDevice.
                    DeviceController.SelectMode = Mode == DevicesManagerMode.PowerElectricalCircuit ? SelectMode.Circuit : SelectMode.NewAdditionalDevicesShort;
                    break;

                case IPowerCable _:
                    DeviceController.SelectMode = SelectMode.NewPowerCable;
                    break;

                default:
                    DeviceController.SelectMode = SelectMode.None;
                    break;
            }
        }

        #endregion
        #endregion
        #endregion
    }
}
