using System.Windows;
using System.Windows.Input;
using DraneDex.Controllers;
using DraneDex.Model.Interfaces.Enums;
using DraneDex.UI.MainWindow.ElectricalDataView.ViewModel;
using DraneDex.UI.MainWindow.Reports.Views;
using DraneDex.Views.ViewController;

namespace DraneDex.UI.MainWindow
{
    /// <summary>
    /// The shell that the electrical and reports commands open (inside their ViewModelController).
    /// It shows the view its content names, and lets the managers close it through
    /// SytaDorController.CloseMainWindowAction.
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow(ViewContent content, string title)
        {
            InitializeComponent();
            Title = title;

            SytaDorController.ViewController.CurrentViewContent = content;
            SytaDorController.CloseMainWindowAction = Close;

            // The reports show their own view (each sets its view model); the panel manager and
            // the data diagram both show the electrical data page.
            switch (content)
            {
                case ViewContent.Reports:
                    Content = new ScheduleReportsView();
                    break;
                case ViewContent.PanelReports:
                    Content = new PanelReportsView();
                    break;
                default:
                    DataContext = ViewModelController.ElectricalDataViewModel;
                    break;
            }
        }

        /// <summary>
        /// Escape closes the most recently opened block of the page first.
        /// </summary>
        private void MainWindow_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
                KeyController.Escape();
        }
    }
}
