using System.Windows;
using DraneDex.Views.ViewController;
using DraneDex.Views.ViewController.Events;

namespace DraneDex.Views.SelectPanel
{
    /// <summary>
    /// The modal panel picker. It closes when its view model asks through
    /// WindowController.CloseWindow (after a panel is chosen) or on Cancel.
    /// </summary>
    public partial class SelectPanelWindow : Window
    {
        public SelectPanelWindow()
        {
            InitializeComponent();
            WindowController.CloseWindowEvent += OnCloseWindow;
            Closed += (sender, args) => WindowController.CloseWindowEvent -= OnCloseWindow;
        }

        private void OnCloseWindow(object sender, CloseWindowEventArgs args) => Close();
    }
}
