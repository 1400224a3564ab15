/*
 * Code-behind that binds the diagram to the shared diagram view model and its nested devices view
 * to the devices view model.
 */
using DraneDex.UI.MainWindow.ElectricalDataView.ViewModel;
using System.Windows;

namespace DraneDex.UI.MainWindow.ElectricalDataView.Views
{
    public partial class PanelDiagramView
    {
        public PanelDiagramView()
        {
            InitializeComponent();
            DataContext = ViewModelController.PanelDiagramViewModel;

            PanelCircuitDevicesView.DataContext = ViewModelController.PanelDevicesViewModel;

            // GotFocus bubbles, so focus landing on any child element also refreshes the button
            // text.
            this.GotFocus += (sender, args) => 
            {
                ViewModelController.PanelDiagramViewModel.RefreshSelectPanelButtonText();
            };
        }
    }
}
