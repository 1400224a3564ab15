/*
 * Declares what a device-manager view model offers its view: the current mode and selection mode,
 * the electrical container, circuit and power data being edited, the breaker and parent breaker,
 * layout sizes, cable numbers, and the commands and methods that add, delete and pick devices.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Input;
using DraneDex.Model.Interfaces.Devices;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Enums.Devices;


namespace DraneDex.UI.DeviceManager.Interfaces
{
    /// <summary>
    /// Bound views can refresh when an implementation raises PropertyChanged for these properties.
    /// </summary>
    public interface IDevicesManagerViewModel : INotifyPropertyChanged
    {
        DevicesManagerMode Mode { get; }
        /// <summary>
        /// Mode is read-only here while SelectMode can be set, so callers can switch the selection
        /// mode but not the manager mode.
        /// </summary>
        SelectMode SelectMode { get; set; }

        IElectricalDeviceContainer ElectricalDeviceContainer { get; set; }
        IPowerElectrical PowerElectrical { get; }
        IElectricalCircuit ElectricalCircuit { get; }
        ObservableCollection<IDeviceInstance> AdditionalPowerDevices { get; }
        IDeviceInstance CurrentDeviceInstance { get; set; }

        /// <summary>
        /// Each breaker appears twice: as a settable device instance and as a read-only switch
        /// disconnector, so only the instance can be assigned through this interface.
        /// </summary>
        IDeviceInstance CircuitBreakerInstance { get; set; }
        ISwitchDisconnector CircuitBreaker { get; }
        IDeviceInstance ParentCircuitBreakerInstance { get; set; }
        ISwitchDisconnector ParentCircuitBreaker { get; }

        bool NeutralWire { get; }
        bool IsNewAdditionalPowerDevice { get; set; }
        bool IsSelectedCircuitBreaker { get; set; }
        bool IsSelectedParentCircuitBreaker { get; set; }
        bool IsSelectedCable { get; set; }

        double AddPowerDeviceButtonHeight { get; }
        double WiresWidth { get; }
        /// <summary>
        /// ObservableCollection raises its own change events, so bindings see cable numbers added
        /// or removed.
        /// </summary>
        ObservableCollection<int> CablesNumbers { get; }

        ICommand AddCableCommand { get; }
        ICommand AddAuxiliaryDeviceCommand { get; }
        ICommand AddParentCircuitBreakerCommand { get; }
        ICommand AddPowerDeviceCommand { get; }
        ICommand DeleteCableCommand { get; }
        ICommand DeletePowerElectricalCircuitBreakerCommand { get; }
        ICommand GoToElectricalCircuitCommand { get; }
        ICommand GoToElectricalPanelCommand { get; }
        ICommand PickCableCommand { get; }
        ICommand PickCircuitBreakerCommand { get; }
        ICommand PickParentCircuitBreakerCommand { get; }

        void AddAdditionalDevice();

        void AddAuxiliaryDevice();

        void AddCircuitBreaker();

        void DeleteCircuitBreaker();

        void CancelSelections();

        void HostDevices();

        void PickDeviceInstance(IDeviceInstance deviceInstance);
    }
}
