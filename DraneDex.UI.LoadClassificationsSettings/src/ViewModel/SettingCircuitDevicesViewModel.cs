using DraneDex.UI.DeviceManager.ViewModels;

namespace DraneDex.UI.LoadClassificationsSettings.ViewModel
{
    public class SettingCircuitDevicesViewModel : CircuitDevicesViewModel
    {
        public SettingCircuitDevicesViewModel()
        {
            // The device strip of a setting variant hands its actions to the settings screen
            // through the shared forwarder.
            DevicesManagerViewModel = ViewModelController.SettingDevicesManagerViewModel;
        }
    }
}
