/*
 * Loads the XAML, then creates its own DeleteOldReportsViewModel and binds it as DataContext. When
 * the control is unloaded, it calls Destroy on that view model, which clears the selected sheet
 * id.
 */
using System.Windows.Controls;
using DraneDex.Controllers;
using DraneDex.UI.MainWindow.Reports.ViewModel;

namespace DraneDex.UI.MainWindow.Reports.Views
{
    /// <summary>
    /// Interaction logic for DeleteOldReportsView.xaml
    /// </summary>
    public partial class DeleteOldReportsView : UserControl
    {
        public DeleteOldReportsView()
        {
            InitializeComponent();
            var viewModel = new DeleteOldReportsViewModel();
            this.DataContext = viewModel;
            this.Unloaded += (o, e) => viewModel.Destroy();
        }
    }
}
