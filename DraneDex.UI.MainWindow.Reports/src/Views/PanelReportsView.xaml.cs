/*
 * Loads the XAML, then creates a PanelReportsViewModel, whose constructor builds the panel report
 * definitions, and binds it as DataContext. Destroy is called on it when the control unloads.
 */
using System.Windows.Controls;
using DraneDex.Controllers;
using DraneDex.UI.MainWindow.Reports.ViewModel;

namespace DraneDex.UI.MainWindow.Reports.Views
{
    /// <summary>
    /// Interaction logic for PanelReportsView.xaml
    /// </summary>
    public partial class PanelReportsView : UserControl
    {
        public PanelReportsView()
        {
            InitializeComponent();
            var viewModel = new PanelReportsViewModel();
            this.DataContext = viewModel;
            this.Unloaded += (o, e) => viewModel.Destroy();
        }
    }
}
