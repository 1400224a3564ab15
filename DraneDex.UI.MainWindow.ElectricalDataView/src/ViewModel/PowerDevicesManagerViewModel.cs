/*
 * Drives the device-editing panel for one electrical panel or circuit: its cable, circuit breaker,
 * parent breaker, additional devices (energy meters, power tags, current transformers) and
 * auxiliary devices. Assigning ElectricalDeviceContainer starts everything. SetProperties derives
 * Mode from the reference electrical, Mode chooses which shared CircuitDevicesViewModel is used,
 * and the current instances are loaded from the model. Each command or Add method first writes the
 * shared DeviceController.SelectMode and then opens the devices table with a pick callback
 * (SetNewDevice or SetParentCircuitBreaker) and the GetValidDevices filter. The mode must be set
 * before the table opens, because both the table setup and the callback's dispatch in SetDevice
 * read it. The per-kind setters create the instance, write it back into the model, re-host devices
 * and raise change notifications.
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
using DraneDex.Model.Interfaces.Enums;
using DraneDex.Model.Interfaces.Enums.Devices;
using DraneDex.Resources.Common.UserInterface;
using DraneDex.Resources.View.Base.ViewModels;
using DraneDex.ServicePrograms.Logger;
using DraneDex.UI.DeviceManager;
using DraneDex.UI.DeviceManager.Interfaces;
using DraneDex.UI.DeviceManager.ViewModels;

namespace DraneDex.UI.MainWindow.ElectricalDataView.ViewModel
{
	/// <summary>
	/// Base view model shared by the panel and circuit device managers. It keeps the editing state
	/// for whichever container was last assigned.
	/// </summary>
	public abstract class PowerDevicesManagerViewModel : BaseViewModel, IDevicesManagerViewModel
	{
		#region PrivateFields

		/// <summary>
		/// Read through the controller on every access rather than cached, so it always reflects
		/// the controller's current manager.
		/// </summary>
		private static IDevicesManager DevicesManager => SytaDorController.DevicesManager;
		/// <summary>
		/// Only written through the ElectricalDeviceContainer setter, which also reloads every
		/// dependent field.
		/// </summary>
		private IElectricalDeviceContainer _electricalDeviceContainer;
		private IDeviceInstance _cableInstance;
		private IDeviceInstance _circuitBreakerInstance;
		private IDeviceInstance _parentCircuitBreakerInstance;
		/// <summary>
		/// Only raised or read through its property. Nothing in this class changes it.
		/// </summary>
		private bool _addAuxiliaryDeviceVisibility;
		private bool _isNewAdditionalPowerDevice;
		private bool _isNewAuxiliaryDevice;
		private bool _isSelectedCircuitBreaker;
		private bool _isSelectedCable;
		private bool _isSelectedParentCircuitBreaker;
		private bool _isSelectedPowerTag;
		private bool _circuitBreakerAuxiliaryLever;

		#endregion


		#region Public properties

		public IElectricalDeviceContainer ElectricalDeviceContainer
		{
			get => _electricalDeviceContainer;
			// Order matters: SetProperties must run first because it sets Mode, and
			// SetPowerElectrical goes through CircuitDevicesViewModel, which is chosen by Mode.
			// The notifications cover every property derived from the container, so bindings
			// refresh in one pass.
			set
			{
				_electricalDeviceContainer = value;
				SetProperties();
				SetPowerElectrical();
				OnPropertyChanged("ElectricalDeviceContainer");
				OnPropertyChanged("WiresWidth");
				OnPropertyChanged("PowerElectrical");
				OnPropertyChanged("ElectricalPanel");
				OnPropertyChanged("ElectricalCircuit");
				OnPropertyChanged("ThreePhasesElectricalCircuit");
				OnPropertyChanged("LoadClassificationName");
				OnPropertyChanged("IsNotSpaceCircuit");
				OnPropertyChanged("IsNotSpaceOrSpareCircuit");
				OnPropertyChanged("IsSpaceOrSpareCircuit");
			}
		}



		/// <summary>
		/// Maps the container's reference electrical onto ElectricalPanel, ElectricalCircuit and
		/// Mode, then loads the three device slots. For a null reference, Mode keeps its previous
		/// value, and CircuitDevicesViewModel throws unless that value is one of the two power
		/// modes.
		/// </summary>
		private void SetProperties()
		{
			var referenceElectrical = ElectricalDeviceContainer?.ReferenceElectrical;

			switch (referenceElectrical)
			{
				// The panel case is tested first, so a reference matching both interfaces takes
				// the panel path. There, ElectricalCircuit is the panel's own circuit.
				case IElectricalPanel electricalPanel:
					ElectricalPanel = electricalPanel;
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
					// Any reference that is neither a panel nor a circuit is rejected here.
					throw new ArgumentOutOfRangeException(nameof(ElectricalDeviceContainer), ElectricalDeviceContainer, new ArgumentOutOfRangeException().Message);
			}

			// The sub view model must learn the mode before it receives the container in
			// SetPowerElectrical.
			CircuitDevicesViewModel.Mode = Mode;

			// These go through the property setters, so each value read from the model is also
			// written straight back to it and its notifications fire.
			CableInstance = ElectricalCircuit?.Devices.CableInstance;
			CircuitBreakerInstance = ElectricalDeviceContainer?.CircuitBreakerInstance;
			ParentCircuitBreakerInstance = ElectricalCircuit?.Devices.CircuitBreakerInstance;
		}

		/// <summary>
		/// Hands the same container to the sub view model and refreshes the prefixed notes text.
		/// The notes are skipped when there is no container.
		/// </summary>
		private void SetPowerElectrical()
		{
			CircuitDevicesViewModel.ElectricalDeviceContainer = ElectricalDeviceContainer;
			if (PowerElectrical != null) SetSchemeNotes(PowerElectrical.ReferenceElectrical.SchemeNotes);
		}

		/// <summary>
		/// Resolves to one of two shared instances held by ViewModelController: the circuit one in
		/// circuit mode and the panel one in panel mode. Any other Mode throws, so callers need
		/// Mode set first.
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


		private SelectMode _selectMode;
		/// <summary>
		/// Setting a selection request routes it to either "add" or "pick", depending on whether
		/// the target already exists. For example, SelectCable with no cable runs AddCableCommand,
		/// and with a cable it runs PickCableCommand. Values not matched below are only stored.
		/// </summary>
		public SelectMode SelectMode
		{
			get => _selectMode;
			set
			{
				_selectMode = value;
				// The switch reads the property just assigned, so the cases see the new value.
				switch (SelectMode)
				{
					case SelectMode.SelectCable when CableInstance == null:
					case SelectMode.PickCable when CableInstance == null:
						AddCableCommand?.Execute(null);
						break;
					case SelectMode.SelectCable when CableInstance != null:
					case SelectMode.PickCable when CableInstance != null:
						PickCableCommand?.Execute(null);
						break;
					case SelectMode.SelectCircuitBreaker when CircuitBreakerInstance == null:
						CircuitDevicesViewModel.AddPowerDeviceCommand?.Execute(null);
						break;
					case SelectMode.PickCircuitBreaker when CircuitBreakerInstance == null:
						CircuitDevicesViewModel.AddPowerDeviceCommand?.Execute(null);
						break;
					case SelectMode.PickCircuitBreaker when CircuitBreakerInstance != null:
					case SelectMode.SelectCircuitBreaker when CircuitBreakerInstance != null:
						CircuitDevicesViewModel.PickCircuitBreakerCommand?.Execute(null);
						break;
					// With an empty additional-device list, the add flow opens. Otherwise the
					// first existing additional device becomes the sub view model's selection.
					case SelectMode.SelectAdditionalPowerDevice when ElectricalDeviceContainer?.AdditionalDevices.IsEmpty() == true:
						CircuitDevicesViewModel.AddAdditionalDeviceCommand?.Execute(null);
						break;
					case SelectMode.SelectAdditionalPowerDevice when ElectricalDeviceContainer?.AdditionalDevices.Any() == true:
						CircuitDevicesViewModel.SelectedAdditionalDevice = ElectricalDeviceContainer?.AdditionalDevices.FirstOrDefault();
						break;
					// Same rule for auxiliary devices, but taken from the circuit breaker
					// instance. With no breaker instance, neither case matches and nothing runs.
					case SelectMode.SelectAuxiliaryDevice when CircuitBreakerInstance?.AuxiliaryDevices.IsEmpty() == true:
						CircuitDevicesViewModel.AddAuxiliaryDeviceCommand?.Execute(null);
						break;
					case SelectMode.SelectAuxiliaryDevice when CircuitBreakerInstance?.AuxiliaryDevices.Any() == true:
						CircuitDevicesViewModel.SelectedAuxiliaryDevice = CircuitBreakerInstance?.AuxiliaryDevices.FirstOrDefault();
						break;
				}
			}
		}
		public DevicesManagerMode Mode { get; private set; }

		/// <summary>
		/// The null checks only guard the container; ReferenceElectrical is dereferenced directly.
		/// </summary>
		public IPowerElectrical PowerElectrical => ElectricalDeviceContainer?.ReferenceElectrical.PowerElectrical;
		public IElectricalPanel ElectricalPanel { get; private set; }
		public IElectricalCircuit ElectricalCircuit { get; private set; }
		/// <summary>
		/// ElectricalCircuit is dereferenced without a check, so this needs a circuit to be loaded.
		/// </summary>
		public IElectricalThreePhases ThreePhasesElectricalCircuit => ElectricalCircuit.PowerElectrical?.ThreePhases;
		/// <summary>
		/// Falls back to single phase when there is no power data, which also drives the layout
		/// values below.
		/// </summary>
		public PhasesNumber PhasesNumber => PowerElectrical?.PhasesNumber ?? PhasesNumber.One;
		public ObservableCollection<int> CablesNumbers => ViewModelController.ElectricalDataViewModel.CablesNumbers;

		/// <summary>
		/// Without a container, a new empty collection is returned on each read, and adding to it
		/// does not reach any model.
		/// </summary>
		public ObservableCollection<IDeviceInstance> AdditionalPowerDevices =>
			ElectricalDeviceContainer?.AdditionalDevices ?? new ObservableCollection<IDeviceInstance>();

		public IDeviceInstance PowerTagInstance { get; set; }

		/// <summary>
		/// Three-phase layouts are 60 units taller or offset further: 260 and 146 against 200 and
		/// 86.
		/// </summary>
		public double AddAuxiliaryDeviceButtonPosition => PhasesNumber == PhasesNumber.Three ? 260 : 200;
		public double AddPowerDeviceButtonHeight => PhasesNumber == PhasesNumber.Three ? 146 : 86;

		/// <summary>
		/// Unless manual setup is switched on (including when PowerElectrical is null), the
		/// circuit's classification name wins and this object's own name is the fallback. When
		/// manual setup is on, only this object's own classification name is used.
		/// </summary>
		public string LoadClassificationName => PowerElectrical?.IsManualSetupLoadClassification != true 
			? ElectricalCircuit?.PowerElectrical.LoadClassification?.Name ?? PowerElectrical?.LoadClassification?.Name 
			: PowerElectrical?.LoadClassification?.Name;

		public void RefreshLoadClassificationName() => OnPropertyChanged("LoadClassificationName");

		public string SchemeNotes { get; set; }


		/// <summary>
		/// Stores the notes with a localized label and ": " in front for display. The model keeps
		/// the unprefixed text.
		/// </summary>
		public void SetSchemeNotes(string notes)
		{
			SchemeNotes = Dictionary.Notes + ": " + notes;
			OnPropertyChanged("SchemeNotes");
		}

		public IDeviceInstance CableInstance
		{
			get => _cableInstance;
			// The setter writes the instance through to the circuit's device set when a circuit is
			// loaded, so assigning here changes the model too.
			set
			{
				_cableInstance = value;
				if (ElectricalCircuit != null) ElectricalCircuit.Devices.CableInstance = CableInstance;
				OnPropertyChanged("CableInstance");
				OnPropertyChanged("Cable");
				OnPropertyChanged("NeutralWire");
			}
		}
		/// <summary>
		/// Null when there is no cable instance or its device is not a power cable.
		/// </summary>
		public IPowerCable Cable => CableInstance?.Device as IPowerCable;

		public IDeviceInstance CircuitBreakerInstance
		{
			get => _circuitBreakerInstance;
			// The model only accepts ISwitchDisconnectorInstance. Any other instance type leaves
			// the field set while the container receives null.
			set
			{
				_circuitBreakerInstance = value;
				if (ElectricalDeviceContainer != null) ElectricalDeviceContainer.CircuitBreakerInstance = CircuitBreakerInstance as ISwitchDisconnectorInstance;
				OnPropertyChanged("CircuitBreakerInstance");
				OnPropertyChanged("CircuitBreaker");
				// WiresWidth depends on the breaker, so it is refreshed here too.
				OnPropertyChanged("WiresWidth");
			}
		}
		public ISwitchDisconnector CircuitBreaker => CircuitBreakerInstance?.Device as ISwitchDisconnector;

		public IDeviceInstance ParentCircuitBreakerInstance
		{
			get => _parentCircuitBreakerInstance;
			// Only panel mode writes the parent breaker back into the circuit's devices. In
			// circuit mode, only this view model's field changes.
			set
			{
				_parentCircuitBreakerInstance = value;
				if (Mode == DevicesManagerMode.PowerElectricalPanel && ElectricalCircuit != null) ElectricalCircuit.Devices.CircuitBreakerInstance = ParentCircuitBreakerInstance as ISwitchDisconnectorInstance;
				OnPropertyChanged("ParentCircuitBreakerInstance");
				OnPropertyChanged("ParentCircuitBreaker");
			}
		}
		public ISwitchDisconnector ParentCircuitBreaker => ParentCircuitBreakerInstance?.Device as ISwitchDisconnector;
		/// <summary>
		/// Reloads the parent breaker from the circuit. In panel mode, the setter writes the same
		/// value back to the model.
		/// </summary>
		public void RefreshParentCircuitBreaker()
		{
			ParentCircuitBreakerInstance = ElectricalCircuit?.Devices.CircuitBreakerInstance;
		}

		public bool CircuitBreakerAuxiliaryLever
		{
			get => _circuitBreakerAuxiliaryLever;
			set
			{
				_circuitBreakerAuxiliaryLever = value;
				OnPropertyChanged("CircuitBreakerAuxiliaryLever");
			}
		}

		/// <summary>
		/// True unless the cable has exactly 4 cores. A missing cable gives null != 4, so true.
		/// With 4 cores it is false; with 5 cores it is true.
		/// </summary>
		public bool NeutralWire => Cable?.Cores != 4;

		/// <summary>
		/// Base width of 170, plus 110 when a breaker device is set, plus 80 when the breaker
		/// instance carries additional devices. With both, the width is 170 + 110 + 80 = 360.
		/// </summary>
		public double WiresWidth { get { 
			return 170 + (CircuitBreaker != null ? 110 : 0) + (CircuitBreakerInstance?.AdditionalDevices.Any() == true ? 80 : 0);
		} }

		/// <summary>
		/// The instance the devices table is editing. SetCurrentTransformer reads its Owner to find
		/// the energy meter being changed.
		/// </summary>
		public IDeviceInstance CurrentDeviceInstance { get; set; }

		public bool IsNewAdditionalPowerDevice
		{
			get => _isNewAdditionalPowerDevice;
			set
			{
				_isNewAdditionalPowerDevice = value;
				OnPropertyChanged("IsNewAdditionalPowerDevice");
			}
		}

		public bool IsNewAuxiliaryDevice
		{
			get => _isNewAuxiliaryDevice;
			set
			{
				_isNewAuxiliaryDevice = value;
				OnPropertyChanged("IsNewAuxiliaryDevice");
			}
		}

		public bool IsSelectedCircuitBreaker
		{
			get => _isSelectedCircuitBreaker;
			set
			{
				_isSelectedCircuitBreaker = value;
				OnPropertyChanged("IsSelectedCircuitBreaker");
			}
		}

		public bool IsSelectedCable
		{
			get => _isSelectedCable;
			set
			{
				_isSelectedCable = value;
				OnPropertyChanged("IsSelectedCable");
			}
		}

		public bool IsSelectedParentCircuitBreaker
		{
			get => _isSelectedParentCircuitBreaker;
			set
			{
				_isSelectedParentCircuitBreaker = value;
				OnPropertyChanged("IsSelectedParentCircuitBreaker");
			}
		}

		public bool IsSelectedPowerTag
		{
			get => _isSelectedPowerTag;
			set
			{
				_isSelectedPowerTag = value;
				OnPropertyChanged("IsSelectedPowerTag");
			}
		}

		/// <summary>
		/// Needs ElectricalCircuit to be loaded. True for every type except Space.
		/// </summary>
		public bool IsNotSpaceCircuit => ElectricalCircuit.CircuitType != CircuitType.Space;
		/// <summary>
		/// True only for ordinary circuits, so both Space and Spare give false. The next property
		/// is its exact negation.
		/// </summary>
		public bool IsNotSpaceOrSpareCircuit => ElectricalCircuit.CircuitType == CircuitType.Circuit;
		public bool IsSpaceOrSpareCircuit => ElectricalCircuit.CircuitType != CircuitType.Circuit;
		public void RefreshElectricalCircuit() => OnPropertyChanged("ElectricalCircuit");

		/// <summary>
		/// Each read builds a new handler. The chosen product goes to SetParentCircuitBreaker
		/// rather than SetNewDevice, so it fills the parent slot.
		/// </summary>
		public ICommand AddParentCircuitBreakerCommand => new CommandHandler
		{
			CanExecuteFunc = () => ElectricalCircuit != null,
			CommandAction = () =>
			{
				try
				{
					// The mode is set before the table opens, because SetProductModels and the
					// callback read it.
					DeviceController.SelectMode = SelectMode.PickCircuitBreaker;
					CancelSelections();
					CurrentDeviceInstance = null;
					IsSelectedParentCircuitBreaker = true;
					ContentViewModel.SetDevicesTableView(SetParentCircuitBreaker, GetValidDevices);
					ViewModelController.DevicesTableViewModel.SetProductModels(DeviceController.SelectMode, PowerElectrical, null);
				}
				catch (Exception ex)
				{
					Logger.Error(ex);
				}
			}
		};


		/// <summary>
		/// Without a breaker, the first device added is the breaker. Once one exists, the same
		/// button adds panel-level additional devices through PickAdditionalPowerDevice.
		/// </summary>
		public ICommand AddPowerDeviceCommand => new CommandHandler
		{
			CanExecuteFunc = () => true,
			CommandAction = () =>
			{
				try
				{
					DeviceController.SelectMode = CircuitBreaker == null ? SelectMode.SelectCircuitBreaker : SelectMode.PickAdditionalPowerDevice;
					CancelSelections();
					CurrentDeviceInstance = null;
					IsNewAdditionalPowerDevice = true;
					ContentViewModel.SetDevicesTableView(SetNewDevice, GetValidDevices);
					ViewModelController.DevicesTableViewModel.SetProductModels(DeviceController.SelectMode, PowerElectrical, null);
				}
				catch (Exception ex)
				{
					Logger.Error(ex);
				}
			}
		};

		/// <summary>
		/// Marks the cable as selected and lists cable products. SetNewDevice then routes the
		/// choice to SetPowerCableDevice through SelectCable.
		/// </summary>
		public ICommand AddCableCommand => new CommandHandler
		{
			CanExecuteFunc = () => PowerElectrical != null,
			CommandAction = () =>
			{
				try
				{
					DeviceController.SelectMode = SelectMode.SelectCable;
					CancelSelections();
					CurrentDeviceInstance = null;
					IsSelectedCable = true;

					ContentViewModel.SetDevicesTableView(SetNewDevice, GetValidDevices);
					ViewModelController.DevicesTableViewModel.SetProductModels(DeviceController.SelectMode, PowerElectrical, null);
				}
				catch (Exception ex)
				{
					Logger.Error(ex);
				}
			}
		};

		public ICommand AddAuxiliaryDeviceCommand => new CommandHandler
		{
			CanExecuteFunc = () => PowerElectrical != null,
			CommandAction = () =>
			{
				try
				{
					Logger.Debug("AddAuxiliaryDeviceCommand");
				}
				catch (Exception ex)
				{
					Logger.Error(ex);
				}
			}
		};

		/// <summary>
		/// Deletion goes to the circuit's device set and does nothing when no circuit is loaded.
		/// </summary>
		public ICommand DeleteCableCommand => new CommandHandler
		{
			CanExecuteFunc = () => ElectricalDeviceContainer != null,
			CommandAction = () =>
			{
				try
				{
					ElectricalCircuit?.Devices.DeleteCable();
				}
				catch (Exception ex)
				{
					Logger.Error(ex);
				}
			}
		};

		/// <summary>
		/// Clears the parent slot through its setter, so the model's circuit breaker is only
		/// removed in panel mode.
		/// </summary>
		public ICommand DeletePowerElectricalCircuitBreakerCommand => new CommandHandler
		{
			CanExecuteFunc = () => ElectricalCircuit != null,
			CommandAction = () =>
			{
				try
				{
					ParentCircuitBreakerInstance = null;
				}
				catch (Exception ex)
				{
					Logger.Error(ex);
				}
			}
		};

		/// <summary>
		/// The editor gets the raw model text, not the prefixed SchemeNotes, and saves through
		/// SaveSchemeNotesAction.
		/// </summary>
		public ICommand EditCommentsCommand => new CommandHandler
		{
			CanExecuteFunc = () => PowerElectrical != null,
			CommandAction = () =>
			{
				try
				{
					ContentViewModel.SetEditCommentsView(PowerElectrical.ReferenceElectrical.SchemeNotes, SaveSchemeNotesAction);
				}
				catch (Exception ex)
				{
					Logger.Error(ex);
				}
			}
		};

		/// <summary>
		/// Stores the edited text, refreshes the display copy, then closes the editor by returning
		/// to the circuit view or resetting the top block. A Mode outside the two power modes
		/// throws.
		/// </summary>
		public void SaveSchemeNotesAction(string text)
		{
			if (PowerElectrical == null) return;
			PowerElectrical.ReferenceElectrical.SchemeNotes = text;
			SetSchemeNotes(PowerElectrical.ReferenceElectrical.SchemeNotes);

			switch (Mode)
			{
				case DevicesManagerMode.PowerElectricalCircuit:
					ContentViewModel.SetCircuitView(ElectricalCircuit, SelectMode.SelectCircuit);
					break;
				case DevicesManagerMode.PowerElectricalPanel:
					ContentViewModel.ResetTopBlockView();
					break;
				default:
					throw new ArgumentOutOfRangeException(nameof(Mode), Mode, new ArgumentOutOfRangeException().Message);
			}
		}

		/// <summary>
		/// Selects the circuit's panel in the electrical data view, then opens the circuit view.
		/// </summary>
		public ICommand GoToElectricalCircuitCommand => new CommandHandler
		{
			CanExecuteFunc = () => ElectricalCircuit != null,
			CommandAction = () =>
			{
				try
				{
					// Captured before the panel selection changes, so the circuit view opens for
					// this circuit whatever that change does to ElectricalCircuit.
					var electricalCircuit = ElectricalCircuit;
					ViewModelController.ElectricalDataViewModel.SelectedElectricalPanel = ElectricalCircuit.ElectricalPanel;
					ContentViewModel.SetCircuitView(electricalCircuit, SelectMode.SelectCircuit);
				}
				catch (Exception ex)
				{
					Logger.Error(ex);
				}
			}
		};

		public ICommand GoToElectricalPanelCommand => new CommandHandler
		{
			CanExecuteFunc = () => ElectricalCircuit != null,
			CommandAction = () =>
			{
				try
				{
					ViewModelController.ElectricalDataViewModel.SelectedElectricalPanel = ElectricalCircuit.ElectricalPanel;
				}
				catch (Exception ex)
				{
					Logger.Error(ex);
				}
			}
		};

		/// <summary>
		/// Enabled for any loaded circuit, or for a panel whose type is not Reserved.
		/// </summary>
		public ICommand LoadClassificationCommand => new CommandHandler
		{
			CanExecuteFunc = () => (ElectricalPanel != null && ElectricalPanel.ElectricalType != ElectricalType.Reserved) || ElectricalCircuit != null,
			CommandAction = () =>
			{
				try
				{
					ContentViewModel.SetDemandFactorView(PowerElectrical);
					// The demand-factor view can change the cabinets, so the panel button text is
					// re-read.
					OnPropertyChanged("SelectPanelButtonText");
				}
				catch (Exception ex)
				{
					Logger.Error(ex);
				}
			}
		};

		public ICommand OpenSelectionStandardLowVoltageCompletePanelCommand => new CommandHandler
		{
			CanExecuteFunc = () => ElectricalPanel != null && ElectricalPanel.ElectricalType != ElectricalType.Reserved,
			CommandAction = () =>
			{
				try
				{
					ContentViewModel.SetSelectStandardLowVoltageCompletePanelView(ElectricalPanel);
					OnPropertyChanged("SelectPanelButtonText");
				}
				catch (Exception ex)
				{
					Logger.Error(ex);
				}
			}
		};

		/// <summary>
		/// Reopens the table for the existing cable. PickDeviceInstance sets SelectCable from the
		/// device type.
		/// </summary>
		public ICommand PickCableCommand => new CommandHandler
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
				catch (Exception ex)
				{
					Logger.Error(ex);
				}
			}
		};

		/// <summary>
		/// With no breaker, PickDeviceInstance falls through to SelectCircuit, which SetDevice
		/// ignores.
		/// </summary>
		public ICommand PickCircuitBreakerCommand => new CommandHandler
		{
			CanExecuteFunc = () => true,
			CommandAction = () =>
			{
				try
				{
					PickDeviceInstance(CircuitBreakerInstance);
				}
				catch (Exception ex)
				{
					Logger.Error(ex);
				}
			}
		};

		public ICommand PickParentCircuitBreakerCommand => new CommandHandler
		{
			CanExecuteFunc = () => true,
			CommandAction = () =>
			{
				try
				{
					PickParentDeviceInstance();
				}
				catch (Exception ex)
				{
					Logger.Error(ex);
				}
			}
		};

		public bool AddAuxiliaryDeviceVisibility
		{
			get => _addAuxiliaryDeviceVisibility;
			set
			{
				_addAuxiliaryDeviceVisibility = value;
				OnPropertyChanged("AddAuxiliaryDeviceVisibility");
			}
		}

		/// <summary>
		/// Adds a device at container level. ElectricalDeviceContainer must be set because it is
		/// dereferenced. The existing devices are passed so the table can take them into account.
		/// </summary>
		public void AddAdditionalDevice()
		{
			IsNewAdditionalPowerDevice = true;
			DeviceController.SelectMode = SelectMode.SelectAdditionalPowerDevice;

			ContentViewModel.SetDevicesTableView(SetNewDevice, GetValidDevices);
			ViewModelController.DevicesTableViewModel.SetAdditionalPowerProductModels(
				CircuitBreaker, ExistAdditionalDevices, null, ElectricalDeviceContainer.ReferenceElectrical.IsElectricalPanel);
		}


		/// <summary>
		/// Builds a new list on each read: the breaker's additional devices followed by the
		/// container's, with a missing source treated as empty. Duplicates are kept.
		/// </summary>
		private List<IDeviceInstance> ExistAdditionalDevices =>
			(CircuitBreakerInstance?.AdditionalDevices ?? new ObservableCollection<IDeviceInstance>())
			.Concat(ElectricalDeviceContainer?.AdditionalDevices ?? new ObservableCollection<IDeviceInstance>())
			.ToList();


		public void RefreshSelectPanelButtonText()
		{
			OnPropertyChanged("SelectPanelButtonText");
		}

		/// <summary>
		/// Shows the first cabinet's product type once cabinets exist. If that cabinet has no
		/// product, the result is null rather than the default text.
		/// </summary>
		public string SelectPanelButtonText => ElectricalPanel?.Cabinets.Any() == true ? ElectricalPanel.Cabinets.FirstOrDefault()?.Product?.Type : ButtonTexts.SelectPanel;

		/// <summary>
		/// Lists auxiliary products for the current breaker instance. SetNewDevice then routes the
		/// choice to SetAuxiliaryDevice through SelectAuxiliaryDevice.
		/// </summary>
		public void AddAuxiliaryDevice()
		{
			IsNewAuxiliaryDevice = true;
			DeviceController.SelectMode = SelectMode.SelectAuxiliaryDevice;

			ContentViewModel.SetDevicesTableView(SetNewDevice, GetValidDevices);
			ViewModelController.DevicesTableViewModel.SetAuxiliaryProductModels(CircuitBreakerInstance, null);
		}

		/// <summary>
		/// Section panels use SelectCircuitBreaker and every other type uses PickCircuitBreaker.
		/// Both reach SetCircuitBreakerDevice in SetDevice.
		/// </summary>
		public void AddCircuitBreaker()
		{
			DeviceController.SelectMode =
				ElectricalDeviceContainer.ReferenceElectrical.ElectricalType == ElectricalType.ElectricalSectionPanel
				? SelectMode.SelectCircuitBreaker
				: SelectMode.PickCircuitBreaker;

			ContentViewModel.SetDevicesTableView(SetNewDevice, GetValidDevices);
			ViewModelController.DevicesTableViewModel.SetProductModels(DeviceController.SelectMode, PowerElectrical, null);
		}

		public void DeleteCircuitBreaker()
		{
			// Switching to SelectCircuit first means a later table callback falls into SetDevice's
			// no-op case instead of re-adding a breaker.
			DeviceController.SelectMode = SelectMode.SelectCircuit;
			ElectricalDeviceContainer?.DeleteCircuitBreaker();
			ContentViewModel.ResetBottomBlockView();
		}

		/// <summary>
		/// Callback from the devices table. RefreshSelectMode must run before SetDevice because
		/// SetDevice dispatches on the mode. For example, an energy meter chosen under
		/// SelectCircuitBreaker turns the mode into SelectCurrentTransformer and goes to
		/// SetAdditionalPowerDevice.
		/// </summary>
		private void SetNewDevice(IDevice newDevice)
		{
			if (newDevice == null) return;
			RefreshSelectMode(newDevice);
			SetDevice(newDevice);
			CircuitDevicesViewModel.Refresh();
		}

		/// <summary>
		/// Only these three device kinds override the mode set by the command; any other device
		/// keeps it. Energy meters are tested before IAdditionalDevice, so they take the
		/// current-transformer mode.
		/// </summary>
		private static void RefreshSelectMode(IDevice newDevice)
		{
			switch (newDevice)
			{
				case IEnergyMeter _:
					DeviceController.SelectMode = SelectMode.SelectCurrentTransformer;
					break;
				case IPowerTag _:
					DeviceController.SelectMode = SelectMode.SelectPowerTag;
					break;
				case IAdditionalDevice _:
					DeviceController.SelectMode = SelectMode.SelectAdditionalPowerDevice;
					break;
			}
		}

		/// <summary>
		/// SelectCircuit ignores the choice, and any unlisted mode throws.
		/// </summary>
		private void SetDevice(IDevice newDevice)
		{
			switch (DeviceController.SelectMode)
			{
				case SelectMode.PickCircuitBreaker:
				case SelectMode.SelectCircuitBreaker:
					SetCircuitBreakerDevice(newDevice);
					break;
				case SelectMode.SelectAdditionalPowerDevice:
				case SelectMode.PickAdditionalPowerDevice:
				case SelectMode.SelectCurrentTransformer:
					SetAdditionalPowerDevice(newDevice);
					break;
				case SelectMode.SelectPowerTag:
					SetPowerTag(newDevice);
					break;
				case SelectMode.SelectCurrentTransformerForAdditionalDevice:
					SetCurrentTransformer(newDevice);
					break;
				case SelectMode.SelectAuxiliaryDevice:
					SetAuxiliaryDevice(newDevice);
					break;
				case SelectMode.SelectCable:
					SetPowerCableDevice(newDevice);
					break;
				case SelectMode.SelectCircuit:
					break;
				default:
					throw new ArgumentOutOfRangeException($"{DeviceController.SelectMode}");
			}
		}

		/// <summary>
		/// Drops devices that are not breakers, or that conflict with the container's current
		/// auxiliary and additional devices, without changing anything.
		/// </summary>
		private void SetCircuitBreakerDevice(IDevice newDevice)
		{
			if (!(newDevice is ISwitchDisconnector circuitBreaker)) return;
			if (ExistIncompatibleDevices(ElectricalDeviceContainer, newDevice)) return;

			SetCircuitBreaker(circuitBreaker);
			OnPropertyChanged("CircuitBreaker");
			OnPropertyChanged("WiresWidth");
		}

		private bool ExistIncompatibleDevices(IElectricalDeviceContainer deviceContainer, IDevice device)
		{
			// Incompatible if the device clashes with the breaker's auxiliaries (an empty list
			// when there is no breaker) or duplicates a residual device among the container's
			// additional devices.
			return
				DevicesManager.ExistIncompatibleAuxiliaryDevices(device, deviceContainer.CircuitBreakerInstance?.AuxiliaryDevices ?? new ObservableCollection<IDeviceInstance>()) ||
				DevicesManager.ExistDuplicateResidualDevice(device, deviceContainer.AdditionalDevices, true);
		}

		private void SetPowerCableDevice(IDevice newDevice)
		{
			// Devices of other kinds are ignored.
			if (!(newDevice is IPowerCable powerCable)) return;
			SetPowerCable(powerCable);
			IsNewAdditionalPowerDevice = false;
			IsSelectedCable = true;
		}

		private void SetPowerCable(IPowerCable powerCable)
		{
			// The instance number is the negated circuit Id. Unary minus on a null Id stays null
			// and then becomes -1. For example, Id 12 gives -12, and no circuit gives -1.
			CableInstance = powerCable.CreateDeviceInstance(-ElectricalCircuit?.Id ?? -1);
			PickDeviceInstance(CableInstance);
		}

		private void SetCircuitBreaker(ISwitchDisconnector circuitBreaker)
		{
			try
			{
				// Numbered the same way as the cable, but from the container's Id. If the
				// resulting CircuitBreaker is null, the container's auxiliary devices are cleared.
				CircuitBreakerInstance = circuitBreaker?.CreateDeviceInstance(-ElectricalDeviceContainer?.Id ?? -1);
				if (CircuitBreaker == null) ElectricalDeviceContainer?.AuxiliaryDevices.Clear();
				PickDeviceInstance(CircuitBreakerInstance);
				// Selections are cleared after picking, so that only the sub view model's breaker
				// flag set next stays on.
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
		/// Table callback for the parent slot. A null choice leaves everything unchanged.
		/// </summary>
		private void SetParentCircuitBreaker(IDevice circuitBreakerDevice)
		{
			try
			{
				if (circuitBreakerDevice == null) return;

				ParentCircuitBreakerInstance = circuitBreakerDevice?.CreateDeviceInstance(-ElectricalCircuit?.Id ?? -1);
				// If the new parent is not a switch disconnector, the circuit's auxiliary devices
				// are cleared.
				if (ParentCircuitBreaker == null) ElectricalCircuit?.Devices.AuxiliaryDevices?.Clear();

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
			catch (Exception ex)
			{
				Debug.WriteLine(ex);
				Logger.Error(ex);
			}
		}

		/// <summary>
		/// With no additional device selected, a new one is added with fresh current transformers.
		/// Otherwise, the selected device is replaced and its transformers carried over when it was
		/// an energy meter. Either way devices are re-hosted, and the new instance becomes the
		/// selection.
		/// </summary>
		private void SetAdditionalPowerDevice(IDevice newDevice)
		{
			IDeviceInstance newDeviceInstance;
			if (CircuitDevicesViewModel.SelectedAdditionalDevice == null)
			{
				newDeviceInstance = DevicesManager.AddAdditionalDeviceInstance(ElectricalDeviceContainer, newDevice);
				CancelSelections();
				AddCurrentTransformers(newDeviceInstance, new List<IDeviceInstance>());
				OnPropertyChanged("WiresWidth");
			}
			else
			{
				ObservableCollection<IDeviceInstance> existCurrentTransformers = GetExistCurrentTransformers(CircuitDevicesViewModel.SelectedAdditionalDevice);
				newDeviceInstance = DevicesManager.ReplaceSelectedAdditionalDevice(ElectricalDeviceContainer, CircuitDevicesViewModel.SelectedAdditionalDevice, newDevice);
				AddCurrentTransformers(newDeviceInstance, existCurrentTransformers);
			}
			HostDevices();
			CircuitDevicesViewModel.SelectedAdditionalDevice = newDeviceInstance;
		}

		/// <summary>
		/// Checks the concrete EnergyMeter type and returns that instance's own AuxiliaryDevices
		/// collection. Any other device yields an empty collection.
		/// </summary>
		private static ObservableCollection<IDeviceInstance> GetExistCurrentTransformers(IDeviceInstance selectedAdditionalDevice) =>
			selectedAdditionalDevice?.Device is EnergyMeter
				? selectedAdditionalDevice.AuxiliaryDevices
				: new ObservableCollection<IDeviceInstance>();

		private void AddCurrentTransformers(IDeviceInstance newDeviceInstance, IList<IDeviceInstance> existCurrentTransformers)
		{
			// Only energy meters that are not direct-input need transformers. Every other device
			// returns here.
			if (!(newDeviceInstance.Device is IEnergyMeter energyMeter) || energyMeter.DirectInput) return;

			if (existCurrentTransformers.Any()) newDeviceInstance.AddAuxiliaryDevices(existCurrentTransformers);
			else
			{
				// Chooses, across all transformer models, the valid transformer for the current
				// breaker with the lowest ActualCurrent.
				var currentTransformer =
					DevicesManager.AllCurrentTransformerProductModels
						.SelectMany(n => DevicesManager.GetValidCurrentTransformers(n, CircuitBreaker)).OrderBy(n => n?.ActualCurrent)
						.FirstOrDefault();

				if (currentTransformer == null) return;
				// One transformer is numbered 1. Three-phase adds two more numbered 2 and 3, so
				// one per phase.
				newDeviceInstance.AddAuxiliaryDevice(currentTransformer.CreateDeviceInstance(1));
				if (PhasesNumber == PhasesNumber.Three)
				{
					newDeviceInstance.AddAuxiliaryDevice(currentTransformer.CreateDeviceInstance(2));
					newDeviceInstance.AddAuxiliaryDevice(currentTransformer.CreateDeviceInstance(3));
				}
			}
		}

		private void SetCurrentTransformer(IDevice newDevice)
		{
			// Runs only while the edited instance is a current transformer owned by an energy
			// meter instance. Otherwise the choice is ignored.
			if (CurrentDeviceInstance?.Device is ICurrentTransformer == false
			    || !(CurrentDeviceInstance?.Owner is IDeviceInstance owner)
			    || !(owner.Device is IEnergyMeter)) return;

			// Replaces every slot with the new device, keeping the count and renumbering from 1.
			// For example, 3 slots become instances 1, 2 and 3, each pointing back to the meter.
			for (int i = 0; i < owner.AuxiliaryDevices.Count; i++)
			{
				var deviceInstance = newDevice.CreateDeviceInstance(i + 1);
				owner.AuxiliaryDevices[i] = deviceInstance;
				deviceInstance.Owner = owner;
			}
			HostDevices();
		}

		/// <summary>
		/// Needs CircuitBreakerInstance to be set. The first existing power tag is removed so that
		/// the new one replaces it.
		/// </summary>
		private void SetPowerTag(IDevice newDevice)
		{
			var powerTag = CircuitBreakerInstance.AdditionalDevices.FirstOrDefault(n => n.Device is PowerTag);
			if (powerTag != null) CircuitBreakerInstance.AdditionalDevices.Remove(powerTag);

			// The new tag's number is the count after that removal. For example, [meter, tag]
			// becomes [meter], so the new tag is 1.
			var index = CircuitBreakerInstance.AdditionalDevices.Count;
			var lastPowerTag = newDevice.CreateDeviceInstance(index);
			// Uses the tag's first mounting location, or the manager's "Bottom" location when the
			// device is not a PowerTag.
			lastPowerTag.MountingLocation = (newDevice as PowerTag)?.MountingLocations.First()
											?? DevicesManager.GetMountingLocation("Bottom");
			CircuitBreakerInstance.AddAdditionalDevice(lastPowerTag);
			HostDevices();
			OnPropertyChanged("WiresWidth");
		}

		/// <summary>
		/// With no auxiliary selected, a new one is added. Otherwise the selected one is replaced.
		/// The new instance becomes the selection.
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
				newDeviceInstance = DevicesManager.ReplaceSelectedAuxiliaryDevice(CircuitBreakerInstance, CircuitDevicesViewModel.SelectedAuxiliaryDevice, newDevice);
			}
			HostDevices();
			CircuitDevicesViewModel.SelectedAuxiliaryDevice = newDeviceInstance;
			// The lever flag follows whether the container has any auxiliary devices after the
			// change.
			CircuitBreakerAuxiliaryLever = ElectricalDeviceContainer.AuxiliaryDevices.Any();
		}

		/// <summary>
		/// Switches the table to the given instance. A null instance leaves the selection
		/// untouched, and failures are logged.
		/// </summary>
		private void SelectedDeviceSet(IDeviceInstance deviceInstance)
		{
			try
			{
				if (deviceInstance == null) return;
				CancelSelections();
				PickDeviceInstance(deviceInstance);
			}
			catch (Exception ex)
			{
				Logger.Error(ex);
			}
		}

		/// <summary>
		/// The mode comes from the instance's device type before the table opens, so the callback
		/// and the product list match that device. A null instance gives SelectCircuit.
		/// </summary>
		public void PickDeviceInstance(IDeviceInstance deviceInstance)
		{
			CurrentDeviceInstance = deviceInstance;
			SetCurrentDeviceSelectMode(deviceInstance?.Device);
			ContentViewModel.SetDevicesTableView(SetNewDevice, GetValidDevices);
			SetProductModelsTable(deviceInstance);
		}

		/// <summary>
		/// Always uses PickCircuitBreaker and the parent callback, whatever device the parent
		/// holds.
		/// </summary>
		public void PickParentDeviceInstance()
		{
			CancelSelections();
			CurrentDeviceInstance = ParentCircuitBreakerInstance;
			DeviceController.SelectMode = SelectMode.PickCircuitBreaker;

			ContentViewModel.SetDevicesTableView(SetParentCircuitBreaker, GetValidDevices);
			SetProductModelsTable(ParentCircuitBreakerInstance);
			IsSelectedParentCircuitBreaker = true;
		}

		/// <summary>
		/// Chooses the product list by mode. The additional-device cases need
		/// ElectricalDeviceContainer to be set, and every other mode uses the generic list with the
		/// current device.
		/// </summary>
		private void SetProductModelsTable(IDeviceInstance deviceInstance)
		{
			switch (DeviceController.SelectMode)
			{
				case SelectMode.SelectAdditionalPowerDevice:
					ViewModelController.DevicesTableViewModel.SetAdditionalPowerProductModels(CircuitBreaker, ExistAdditionalDevices, deviceInstance, ElectricalDeviceContainer.ReferenceElectrical.IsElectricalPanel);
					break;
				case SelectMode.SelectAuxiliaryDevice:
					ViewModelController.DevicesTableViewModel.SetAuxiliaryProductModels(CircuitBreakerInstance, deviceInstance);
					break;
				case SelectMode.PickAdditionalPowerDevice:
					ViewModelController.DevicesTableViewModel.SetPanelAdditionalProductModels(CircuitBreaker, ExistAdditionalDevices, deviceInstance, ElectricalDeviceContainer.ReferenceElectrical.IsElectricalPanel);
					break;
				case SelectMode.SelectPowerTag:
					ViewModelController.DevicesTableViewModel.SetPowerTagProductModels(CircuitBreaker);
					break;
				default:
					ViewModelController.DevicesTableViewModel.SetProductModels(DeviceController.SelectMode, PowerElectrical, deviceInstance?.Device);
					break;
			}
		}

		/// <summary>
		/// Clears this view model's cable and parent flags as well as every flag the sub view model
		/// clears.
		/// </summary>
		public void CancelSelections()
		{
			IsSelectedCable = false;
			IsSelectedParentCircuitBreaker = false;
			CircuitDevicesViewModel.CancelSelections();
		}

		/// <summary>
		/// Re-hosts the container's devices after an add, replace or renumber.
		/// </summary>
		public void HostDevices()
		{
			SytaDorController.HostDevicesController.HostDevices(ElectricalDeviceContainer);
		}

		/// <summary>
		/// Filter passed to the devices table. It narrows a product model's devices to those valid
		/// for this PowerElectrical.
		/// </summary>
		private IEnumerable GetValidDevices(IProductModel productModel) => DevicesManager.GetValidDevices(PowerElectrical, productModel);

		/// <summary>
		/// Case order matters: energy meters, power tags and current transformers are tested before
		/// the broader additional and auxiliary kinds. A breaker gets SelectCircuitBreaker in panel
		/// mode and PickCircuitBreaker in circuit mode. Anything unmatched, including null, becomes
		/// SelectCircuit.
		/// </summary>
		private void SetCurrentDeviceSelectMode(IDevice device)
		{
			switch (device)
			{
				case IEnergyMeter _:
					DeviceController.SelectMode = SelectMode.SelectCurrentTransformer;
					break;
				case IPowerTag _:
					DeviceController.SelectMode = SelectMode.SelectPowerTag;
					break;
				case ICurrentTransformer _:
					DeviceController.SelectMode = SelectMode.SelectCurrentTransformerForAdditionalDevice;
					break;
				case IAdditionalDevice _:
					DeviceController.SelectMode = SelectMode.SelectAdditionalPowerDevice;
					break;
				case IAuxiliaryDevice _:
					DeviceController.SelectMode = SelectMode.SelectAuxiliaryDevice;
					break;
				case ISwitchDisconnector _:
					DeviceController.SelectMode = Mode == DevicesManagerMode.PowerElectricalPanel ? SelectMode.SelectCircuitBreaker : SelectMode.PickCircuitBreaker;
					break;
				case IPowerCable _:
					DeviceController.SelectMode = SelectMode.SelectCable;
					break;
				default:
					DeviceController.SelectMode = SelectMode.SelectCircuit;
					break;
			}
		}

		#endregion
	}
}
