using System.Windows.Controls;
using DraneDex.UI.MainWindow.ElectricalDataView.ViewModel;

namespace DraneDex.UI.MainWindow.ElectricalDataView.Views
{
    /// <summary>
    /// The circuit diagram: the circuit's devices, on the shared circuit diagram view model (the
    /// circuit counterpart of PanelDiagramView).
    /// </summary>
    public partial class CircuitDiagramView : UserControl
    {
        public CircuitDiagramView()
        {
            InitializeComponent();
            DataContext = ViewModelController.CircuitDiagramViewModel;
            CircuitDevicesView.DataContext = ViewModelController.CircuitDevicesViewModel;
        }
    }
}
