/*
 * Turns actions from the device picking panel into calls on the load classification screen's main
 * view model. It keeps no selection logic of its own. Adding, deleting and picking devices and
 * cancelling selections are each forwarded one to one. Both view models it works with are fetched
 * from ViewModelController, so that controller must hold them before any action runs. Only adding
 * a circuit breaker also changes the devices table.
 */
namespace DraneDex.UI.LoadClassificationsSettings.ViewModel
{
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Windows.Input;

    using DraneDex.Model.Interfaces.Devices;
    using DraneDex.Model.Interfaces.Electrical;
    using DraneDex.ServicePrograms.Logger;
    using DraneDex.UI.DeviceManager.Interfaces;

    using DraneDex.Model.Interfaces.Enums.Devices;

    /// <summary>
    /// Exposes the circuit, breaker, cable and command members that IDevicesManagerViewModel
    /// requires, and declares PropertyChanged so the panel can bind through INotifyPropertyChanged.
    /// </summary>
    public class SettingDevicesManagerViewModel : IDevicesManagerViewModel, INotifyPropertyChanged
    {
        /// <summary>
        /// Read from ViewModelController on every access rather than stored, so each forwarded call
        /// reaches whatever instance the controller holds at that moment. If the controller holds
        /// none, the forwarded call throws a NullReferenceException.
        /// </summary>
        private LoadClassificationSettingsViewModel MainViewModel => ViewModelController.LoadClassificationSettingsViewModel;

        /// <summary>
        /// Also fetched fresh on each access, and only AddCircuitBreaker uses it.
        /// </summary>
        private SettingDevicesTableViewModel DevicesTableViewModel => ViewModelController.SettingDevicesTableViewModel;

        #region Properties

        public event PropertyChangedEventHandler PropertyChanged;

        public DevicesManagerMode Mode { get; }

        public SelectMode SelectMode { get; set; }

        public IElectricalDeviceContainer ElectricalDeviceContainer { get; set; }

        public IPowerElectrical PowerElectrical { get; }

        public IElectricalCircuit ElectricalCircuit { get; }

        public ObservableCollection<IDeviceInstance> AdditionalPowerDevices { get; }

        public IDeviceInstance CurrentDeviceInstance { get; set; }

        public IDeviceInstance CircuitBreakerInstance { get; set; }

        public ISwitchDisconnector CircuitBreaker { get; }

        public IDeviceInstance ParentCircuitBreakerInstance { get; set; }

        public ISwitchDisconnector ParentCircuitBreaker { get; }

        public bool NeutralWire { get; }

        public bool IsNewAdditionalPowerDevice { get; set; }

        public bool IsSelectedCircuitBreaker { get; set; }

        public bool IsSelectedParentCircuitBreaker { get; set; }

        public bool IsSelectedCable { get; set; }

        public double AddPowerDeviceButtonHeight { get; }

        public double WiresWidth { get; }

        public ObservableCollection<int> CablesNumbers { get; }

        public ICommand AddCableCommand { get; }

        public ICommand AddAuxiliaryDeviceCommand { get; }

        public ICommand AddParentCircuitBreakerCommand { get; }

        public ICommand AddPowerDeviceCommand { get; }

        public ICommand DeleteCableCommand { get; }

        public ICommand DeletePowerElectricalCircuitBreakerCommand { get; }

        public ICommand GoToElectricalCircuitCommand { get; }

        public ICommand GoToElectricalPanelCommand { get; }

        public ICommand PickCableCommand { get; }

        public ICommand PickCircuitBreakerCommand { get; }

        public ICommand PickParentCircuitBreakerCommand { get; }

        #endregion

        #region Methods

        /// <summary>
        /// добавление окружения изделия
        /// </summary>
        public void AddAdditionalDevice()
        {
            // Forwards a null argument, the same call shape AddAuxiliaryDevice uses for the
            // auxiliary list, and leaves all handling to the main view model.
            MainViewModel.SetAdditionalProductModels(null);
        }

        /// <summary>
        /// добавление вспомогательного изделия
        /// </summary>
        public void AddAuxiliaryDevice() => MainViewModel.SetAuxiliaryProductModels(null);

        /// <summary>
        /// Добавление автоматического выключателя
        /// </summary>
        public void AddCircuitBreaker()
        {
            // The table's selection delegate is pointed at the breaker handler before the breaker
            // models are loaded. As a result, a model chosen in the table goes to
            // SelectCircuitBreakerProductModel rather than to a handler an earlier action may have
            // left on the table.
            DevicesTableViewModel.SelectProductModelAction = MainViewModel.SelectCircuitBreakerProductModel;
            MainViewModel.SetCircuitBreakerProductModels();
        }

        /// <summary>
        /// Удаление автоматического выключателя
        /// </summary>
        public void DeleteCircuitBreaker() => MainViewModel.DeleteCircuitBreaker();

        /// <summary>
        /// Удаление выбора результатов подбора изделия и отмена подбора через выбор изделия
        /// </summary>
        public void CancelSelections() => MainViewModel.CancelSelections();

        /// <summary>
        /// размещение изделий
        /// </summary>
        public void HostDevices()
        {
        }

        /// <summary>
        /// выбор экземпляра электротехнического изделия
        /// </summary>
        /// <param name="deviceInstance">
        /// экземпляр электротехнического изделия
        /// </param>
        public void PickDeviceInstance(IDeviceInstance deviceInstance) => MainViewModel.PickDeviceInstance(deviceInstance);

        #endregion
    }
}
