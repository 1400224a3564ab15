/*
 * Code-behind that binds to the shared StandardLowVoltageCompletePanelViewModel and hands it the
 * given panel.
 */
using DraneDex.Model.Interfaces.Electrical;
using System.Windows.Controls;

namespace DraneDex.UI.MainWindow.ElectricalDataView.Views
{
    public partial class StandardLowVoltageCompletePanelView : UserControl
    {
        public StandardLowVoltageCompletePanelView(IElectricalPanel electricalPanel)
        {
            InitializeComponent();
            DataContext = ViewModel.ViewModelController.StandardLowVoltageCompletePanelViewModel;
            // The view model is shared, so this assignment replaces the panel for every view bound
            // to it.
            ViewModel.ViewModelController.StandardLowVoltageCompletePanelViewModel.ElectricalPanel = electricalPanel;
        }
    }
}
