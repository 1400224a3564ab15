using System.Windows.Controls;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.UI.LoadClassificationsSettings.ViewModel;

namespace DraneDex.UI.LoadClassificationsSettings
{
    /// <summary>
    /// The settings of the load classifications, opened on the classification of the given load.
    /// </summary>
    public partial class LoadClassificationSettingsView : UserControl
    {
        public LoadClassificationSettingsView(IPowerElectrical powerElectrical)
        {
            InitializeComponent();
            // The device table builds its columns in the grid and scrolls its lists, so it gets
            // them before the settings fill it.
            ViewModelController.SettingDevicesTableViewModel.DataGrid = DevicesDataGrid;
            ViewModelController.SettingDevicesTableViewModel.ListBox = ProductModelsListBox;
            var viewModel = ViewModelController.LoadClassificationSettingsViewModel;
            viewModel.SelectedPowerElectrical = powerElectrical;
            DataContext = viewModel;
        }
    }
}
