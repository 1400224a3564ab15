/*
 * Holds the selection and visibility state for one circuit slot in the device manager, that is, a
 * device container, its circuit breaker instance, and that breaker's additional and auxiliary
 * devices. Assigning ElectricalDeviceContainer pulls the breaker instance from it, clears all
 * selections and raises notifications for the derived flags that drive list boxes and add buttons.
 * Commands and selection setters first clear competing selections through CancelSelections, then
 * delegate adding or picking to DevicesManagerViewModel. The Refresh methods re-raise
 * notifications after device lists change elsewhere.
 */
namespace DraneDex.UI.DeviceManager.ViewModels
{
	using System.Linq;
	using System.Windows.Input;

	using Helpers.Common;

	using Interfaces;

	using ServicePrograms.Logger;

	using DraneDex.Model.Interfaces.Devices;
	using DraneDex.Model.Interfaces.Electrical.Enums;

	using Resources.View.Base.ViewModels;

	using DraneDex.UI.DeviceManager.ElectricalDiagram.Elements.Devices;
	using DraneDex.Model.Interfaces.Enums.Devices;
	using System;

	public class CircuitDevicesViewModel : BaseViewModel
	{
		#region Properties

		public IDevicesManagerViewModel DevicesManagerViewModel { get; set; }
		public DevicesManagerMode Mode { get; set; }

		private IElectricalDeviceContainer _electricalDeviceContainer;
		public IElectricalDeviceContainer ElectricalDeviceContainer
		{
			get => _electricalDeviceContainer;
			set
			{
				_electricalDeviceContainer = value;
				// A null container yields a null breaker instance. Selections are cleared because
				// they belonged to the previous container.
				CircuitBreakerInstance = ElectricalDeviceContainer?.CircuitBreakerInstance;
				CancelSelections();

				// Height depends on the container's phase count, so it is re-notified here and not
				// in the breaker setter.
				OnPropertyChanged("Height");
			}
		}

		private IDeviceInstance _circuitBreakerInstance;
		public IDeviceInstance CircuitBreakerInstance
		{
			get => _circuitBreakerInstance;
			set
			{
				_circuitBreakerInstance = value;
				// AddAuxiliaryButton is stored, not computed, so it is only recomputed when a
				// breaker instance is assigned.
				AddAuxiliaryButton = CircuitBreaker != null;

				// Each name below is a getter derived from the breaker instance, so all must be
				// re-notified for the view to update.
				OnPropertyChanged("CircuitBreakerInstance");
				OnPropertyChanged("CircuitBreaker");
				OnPropertyChanged("AddPowerDeviceButton");
				OnPropertyChanged("AddAuxiliaryButton");
				OnPropertyChanged("AuxiliaryDevicesListBox");
				OnPropertyChanged("CircuitBreakerAdditionalDevicesListBox");
				OnPropertyChanged("DeviceContainerAdditionalDevicesListBox");
				OnPropertyChanged("AddAdditionalButton");
			}
		}

		/// <summary>
		/// Null when there is no instance or its device is not an ISwitchDisconnector.
		/// </summary>
		public virtual ISwitchDisconnector CircuitBreaker => CircuitBreakerInstance?.Device as ISwitchDisconnector;

		private IDeviceInstance _selectedCircuitBreakerAdditionalDevice;
		public IDeviceInstance SelectedCircuitBreakerAdditionalDevice
		{
			get => _selectedCircuitBreakerAdditionalDevice;
			set
			{
				_selectedCircuitBreakerAdditionalDevice = value;
				// Assigning null, as CancelSelections does, only stores and notifies. A non-null
				// value clears every other selection, passing this property's name so the value
				// just set survives, then picks it in the manager.
				if (SelectedCircuitBreakerAdditionalDevice != null)
				{
					CancelSelections("SelectedCircuitBreakerAdditionalDevice");
					DevicesManagerViewModel.PickDeviceInstance(SelectedCircuitBreakerAdditionalDevice);
				}

				OnPropertyChanged("SelectedCircuitBreakerAdditionalDevice");
			}
		}

		private IDeviceInstance _selectedDeviceContainerAdditionalDevice;
		public IDeviceInstance SelectedDeviceContainerAdditionalDevice
		{
			get => _selectedDeviceContainerAdditionalDevice;
			set
			{
				_selectedDeviceContainerAdditionalDevice = value;
				if (SelectedDeviceContainerAdditionalDevice != null)
				{
					CancelSelections("SelectedDeviceContainerAdditionalDevice");
					DevicesManagerViewModel.PickDeviceInstance(SelectedDeviceContainerAdditionalDevice);
				}

				OnPropertyChanged("SelectedDeviceContainerAdditionalDevice");
			}
		}

		/// <summary>
		/// The getter prefers the breaker's additional device when both are set.
		/// </summary>
		public IDeviceInstance SelectedAdditionalDevice
		{
			get => SelectedCircuitBreakerAdditionalDevice ?? SelectedDeviceContainerAdditionalDevice;
			set
			{
				// Routes the value to whichever list contains it, and does nothing if neither
				// does. CircuitBreakerInstance must be non-null, and so must
				// ElectricalDeviceContainer when the value is not in the breaker's list.
				if (CircuitBreakerInstance.AdditionalDevices.Contains(value))
					SelectedCircuitBreakerAdditionalDevice = value;
				else if (ElectricalDeviceContainer.AdditionalDevices.Contains(value))
					SelectedDeviceContainerAdditionalDevice = value;
			}
		}

		private IDeviceInstance _selectedAuxiliaryDevice;
		public IDeviceInstance SelectedAuxiliaryDevice
		{
			get => _selectedAuxiliaryDevice;
			set
			{
				_selectedAuxiliaryDevice = value;
				if (SelectedAuxiliaryDevice != null)
				{
					CancelSelections("SelectedAuxiliaryDevice");
					DevicesManagerViewModel.PickDeviceInstance(SelectedAuxiliaryDevice);
				}

				OnPropertyChanged("SelectedAuxiliaryDevice");
			}
		}

		private DeviceLabel _circuitBreakerLabel;
		public DeviceLabel CircuitBreakerLabel
		{
			get => _circuitBreakerLabel;
			set
			{
				_circuitBreakerLabel = value;

				OnPropertyChanged("CircuitBreakerLabel");
			}
		}

		/// <summary>
		/// Comparing with true turns a null chain into false.
		/// </summary>
		public bool AuxiliaryDevicesListBox => CircuitBreakerInstance?.AuxiliaryDevices.Any() == true;

		/// <summary>
		/// With no breaker this is true, offering to add one. With a breaker it is true only while
		/// both additional lists are empty. For example, one additional device on the breaker gives
		/// false here and true for AddAdditionalButton.
		/// </summary>
		public bool AddPowerDeviceButton => CircuitBreakerInstance != null
											? (!CircuitBreakerInstance.AdditionalDevices            .Any() &&
											   ElectricalDeviceContainer?.AdditionalDevices        .Any() != true)
											: true;

		public bool AddAuxiliaryButton { get; set; }

		public bool CircuitBreakerAdditionalDevicesListBox => CircuitBreakerInstance?.AdditionalDevices.Any() == true;

		public bool DeviceContainerAdditionalDevicesListBox => ElectricalDeviceContainer?.AdditionalDevices.Any() == true;

		public bool AddAdditionalButton => CircuitBreakerAdditionalDevicesListBox || DeviceContainerAdditionalDevicesListBox;

		/// <summary>
		/// Set while CancelSelections runs so that any nested call returns immediately instead of
		/// recursing.
		/// </summary>
		private bool _blockCancelSelection;

		private bool _isSelectedAddPowerDeviceButton;
		private bool _isSelectedAddAdditionalButton;
		private bool _isSelectedAddAuxiliaryButton;
		private bool _isSelectedCircuitBreaker;

		public bool IsSelectedAddAuxiliaryButton
		{
			get => _isSelectedAddAuxiliaryButton;
			set
			{
				_isSelectedAddAuxiliaryButton = value;
				OnPropertyChanged("IsSelectedAddAuxiliaryButton");
			}
		}
		public bool IsSelectedAddAdditionalButton
		{
			get => _isSelectedAddAdditionalButton;
			set
			{
				_isSelectedAddAdditionalButton = value;
				OnPropertyChanged("IsSelectedAddAdditionalButton");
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
		public bool IsSelectedAddPowerDeviceButton
		{
			get => _isSelectedAddPowerDeviceButton;
			set
			{
				_isSelectedAddPowerDeviceButton = value;
				OnPropertyChanged("IsSelectedAddPowerDeviceButton");
			}
		}

		/// <summary>
		/// Three phases give 146. Any other phase count, or a null container or power electrical,
		/// gives 86. ReferenceElectrical must be non-null whenever a container is set.
		/// </summary>
		public double Height => ElectricalDeviceContainer?.ReferenceElectrical.PowerElectrical?.PhasesNumber == PhasesNumber.Three
								? 146
								: 86;

		#endregion

		#region View commands

		/// <summary>
		/// Each read builds a new handler, and every command here can always execute.
		/// </summary>
		public ICommand AddPowerDeviceCommand => new CommandHandler
		{
			CanExecuteFunc = () => true,
			CommandAction = () =>
			{
				try
				{
					CancelSelections();
					IsSelectedAddPowerDeviceButton = true;
					// A breaker instance without a device means the slot still needs a breaker;
					// otherwise the button adds an additional device.
					if (CircuitBreakerInstance?.Device == null)
						DevicesManagerViewModel.AddCircuitBreaker();
					else
						DevicesManagerViewModel.AddAdditionalDevice();
				}
				catch (Exception exception)
				{
					Logger.Error(exception);
				}
			}
		};

		public ICommand AddAdditionalDeviceCommand => new CommandHandler
		{
			CanExecuteFunc = () => true,
			CommandAction = () =>
			{
				try
				{
					CancelSelections();
					IsSelectedAddAdditionalButton = true;
					DevicesManagerViewModel.AddAdditionalDevice();
				}
				catch (Exception exception)
				{
					Logger.Error(exception);
				}
			}
		};

		public ICommand AddAuxiliaryDeviceCommand => new CommandHandler
		{
			CanExecuteFunc = () => true,
			CommandAction = () =>
			{
				try
				{
					CancelSelections();
					IsSelectedAddAuxiliaryButton = true;
					DevicesManagerViewModel.AddAuxiliaryDevice();
				}
				catch (Exception exception)
				{
					Logger.Error(exception);
				}
			}
		};

		public ICommand DeleteCircuitBreakerCommand => new CommandHandler
		{
			CanExecuteFunc = () => true,
			CommandAction = () =>
			{
				try
				{
					// Deletes first, then Refresh re-reads the breaker from the container so the
					// derived flags reflect the deletion.
					DevicesManagerViewModel?.DeleteCircuitBreaker();
					CancelSelections();
					Refresh();
				}
				catch (Exception exception)
				{
					Logger.Error(exception);
				}
			}
		};

		public ICommand PickCircuitBreakerCommand => new CommandHandler
		{
			CanExecuteFunc = () => true,
			CommandAction = () =>
			{
				try
				{
					CancelSelections();
					IsSelectedCircuitBreaker = true;
					DevicesManagerViewModel.PickDeviceInstance(CircuitBreakerInstance);
				}
				catch (Exception exception)
				{
					Logger.Error(exception);
				}
			}
		};

		#endregion

		#region Public methods

		/// <summary>
		/// The optional argument names the selection property that triggered the call, so that
		/// property keeps its value. The four button flags are always cleared.
		/// </summary>
		public void CancelSelections(string exсludeProperty = null)
		{
			if (_blockCancelSelection)
				return;

			// Raised before the setters below run, so any nested call returns immediately.
			_blockCancelSelection = true;

			IsSelectedAddAuxiliaryButton = false;
			IsSelectedAddAdditionalButton = false;
			IsSelectedCircuitBreaker = false;
			IsSelectedAddPowerDeviceButton = false;

			if (exсludeProperty != "SelectedCircuitBreakerAdditionalDevice")
			    SelectedCircuitBreakerAdditionalDevice = null;
			if (exсludeProperty != "SelectedDeviceContainerAdditionalDevice")
				SelectedDeviceContainerAdditionalDevice = null;
			if (exсludeProperty != "SelectedAuxiliaryDevice")
				SelectedAuxiliaryDevice = null;

			// The manager's own selection is cleared as well, after the local state.
			DevicesManagerViewModel?.CancelSelections();

			// Cleared at the end so later calls work again. An exception before this line would
			// leave it set and block later calls.
			_blockCancelSelection = false;
		}

		/// <summary>
		/// Call after the breaker's or container's additional device list changes, since those
		/// getters are otherwise only notified when the breaker instance is set.
		/// </summary>
		public void RefreshAdditionalDevices()
		{
			OnPropertyChanged("CircuitBreakerAdditionalDevicesListBox");
			OnPropertyChanged("DeviceContainerAdditionalDevicesListBox");
			OnPropertyChanged("AddAdditionalButton");
			OnPropertyChanged("AddPowerDeviceButton");
		}

		public void RefreshAuxiliaryDevices()
		{
			OnPropertyChanged("AuxiliaryDevicesListBox");
			// This only re-notifies AddAuxiliaryButton and does not recompute it.
			OnPropertyChanged("AddAuxiliaryButton");
		}

		public void Refresh()
		{
			// Reassigning raises every breaker-derived notification even when the instance is
			// unchanged, then reapplies the highlight for the current select mode.
			CircuitBreakerInstance = ElectricalDeviceContainer?.CircuitBreakerInstance;
			SelectDeviceInstance();
		}

		#endregion

		#region Helper methods

		private void SelectDeviceInstance()
		{
			// Only the circuit breaker and switch disconnector modes set IsSelectedCircuitBreaker,
			// true when a breaker exists. The other listed modes leave every flag unchanged, and
			// an unlisted mode throws.
			switch (DeviceController.SelectMode)
			{
				case SelectMode.None:
					break;
				case SelectMode.Scheme:
					break;
				case SelectMode.DeviceInstance:
					break;
				case SelectMode.CircuitBreaker:
				case SelectMode.SwitchDisconnector:
					IsSelectedCircuitBreaker = CircuitBreaker != null;
					break;
				case SelectMode.AuxiliaryDevices:
					break;
				case SelectMode.AdditionalPowerDevice:
					break;
				case SelectMode.Point:
					break;
				case SelectMode.ReaderButton:
					break;
				case SelectMode.Section:
					break;
				case SelectMode.Surface:
					break;
				default:
					throw new ArgumentOutOfRangeException(nameof(DeviceController.SelectMode), DeviceController.SelectMode, null);
			}
		}

		#endregion
	}
}
