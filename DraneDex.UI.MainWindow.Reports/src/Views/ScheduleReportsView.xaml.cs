/*
 * Loads the XAML, creates a ScheduleReportsViewModel and makes it the DataContext. Its Destroy is
 * called when the control is unloaded, so each control instance owns exactly one view model.
 */
using System.Windows.Controls;
using DraneDex.Controllers;
using DraneDex.UI.MainWindow.Reports.ViewModel;

namespace DraneDex.UI.MainWindow.Reports.Views
{
    /// <summary>
    /// Interaction logic for ScheduleReportsView.xaml
    /// </summary>
    public partial class ScheduleReportsView : UserControl
    {
        public ScheduleReportsView()
        {
            InitializeComponent();
            var viewModel = new ScheduleReportsViewModel();
            this.DataContext = viewModel;
            this.Unloaded += (o, e) => viewModel.Destroy();
        }
    }
}
