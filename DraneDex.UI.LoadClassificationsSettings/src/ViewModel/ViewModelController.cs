/*
 * Keeps one shared instance of each of four settings view models in static fields, creating each
 * one the first time its property is read. Reset clears all four fields, so the next read of any
 * property builds a new instance, while references that callers already hold still point at the
 * old objects.
 */
using DraneDex.UI.DeviceManager.ViewModels;

namespace DraneDex.UI.LoadClassificationsSettings.ViewModel
{
    public class ViewModelController
    {
        private static LoadClassificationSettingsViewModel _loadClassificationSettingsViewModel;
        /// <summary>
        /// The ?? check creates the instance lazily: the first read assigns the field, and later
        /// reads return that same object until Reset clears it.
        /// </summary>
        public static LoadClassificationSettingsViewModel LoadClassificationSettingsViewModel => _loadClassificationSettingsViewModel ?? (_loadClassificationSettingsViewModel = new LoadClassificationSettingsViewModel());

        private static SettingCircuitDevicesViewModel _settingCircuitDevicesViewModel;
        public static SettingCircuitDevicesViewModel SettingCircuitDevicesViewModel => _settingCircuitDevicesViewModel ?? (_settingCircuitDevicesViewModel = new SettingCircuitDevicesViewModel());

        private static SettingDevicesManagerViewModel _settingDevicesManagerViewModel;
        public static SettingDevicesManagerViewModel SettingDevicesManagerViewModel => _settingDevicesManagerViewModel ?? (_settingDevicesManagerViewModel = new SettingDevicesManagerViewModel());

        private static SettingDevicesTableViewModel _settingDevicesTableViewModel;
        public static SettingDevicesTableViewModel SettingDevicesTableViewModel => _settingDevicesTableViewModel ?? (_settingDevicesTableViewModel = new SettingDevicesTableViewModel());

        public static void Reset()
        {
            _loadClassificationSettingsViewModel = null;
            _settingCircuitDevicesViewModel = null;
            _settingDevicesManagerViewModel = null;
            _settingDevicesTableViewModel = null;
        }
    }
}
