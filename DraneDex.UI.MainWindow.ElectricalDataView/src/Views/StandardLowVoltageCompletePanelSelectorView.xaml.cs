/*
 * Code-behind that loads the selector's XAML and binds it to the shared
 * StandardLowVoltageCompletePanelViewModel.
 */
using DraneDex.UI.MainWindow.ElectricalDataView.ViewModel;
using System.Windows.Controls;

namespace DraneDex.UI.MainWindow.ElectricalDataView.Views
{
    public partial class StandardLowVoltageCompletePanelSelectorView : UserControl
    {
        public StandardLowVoltageCompletePanelSelectorView()
        {
            InitializeComponent();
            DataContext = ViewModelController.StandardLowVoltageCompletePanelViewModel;
        }
    }
}
