using System.Windows;
using System.Windows.Input;
using DraneDex.Controllers;
using DraneDex.Model.Interfaces.Enums;
using DraneDex.UI.MainWindow.ElectricalDataView.ViewModel;
using DraneDex.Views.ViewController;

namespace DraneDex.UI.MainWindow
{
    /// <summary>
    /// The shell that the electrical commands open (inside their ViewModelController). It shows
    /// the view model that ViewModelController gives for the content, and lets the managers close
    /// it through SytaDorController.CloseMainWindowAction.
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow(ViewContent content, string title)
        {
            InitializeComponent();
            Title = title;

            SytaDorController.ViewController.CurrentViewContent = content;
            SytaDorController.CloseMainWindowAction = Close;

            // The panel manager and the data diagram both show the electrical data page.
            DataContext = ViewModelController.ElectricalDataViewModel;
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
