/*
 * Specializes the shared devices table view model by setting ShowOnlyValidVisibility to false when
 * constructed.
 */
using DraneDex.UI.DeviceManager.ViewModels;

namespace DraneDex.UI.LoadClassificationsSettings.ViewModel
{
    public class SettingDevicesTableViewModel : AbstractDevicesTableViewModel
    {
        public SettingDevicesTableViewModel()
        {
            ShowOnlyValidVisibility = false;
        }
    }
}
