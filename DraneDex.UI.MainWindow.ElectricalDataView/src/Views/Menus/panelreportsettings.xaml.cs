/*
 * Code-behind for the panel report settings menu, which binds the control to the shared
 * PanelReportSettingsViewModel held by ViewModelController after loading its XAML.
 */
using DraneDex.UI.MainWindow.ElectricalDataView.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace DraneDex.UI.MainWindow.ElectricalDataView.Views.Menus
{
    /// <summary>
    /// Interaktionslogik für panelreportsettings.xaml
    /// </summary>
    public partial class PanelReportSettings : UserControl
    {
        public PanelReportSettings()
        {
            InitializeComponent();
            DataContext = ViewModelController.PanelReportSettingsViewModel;
        }
    }
}
