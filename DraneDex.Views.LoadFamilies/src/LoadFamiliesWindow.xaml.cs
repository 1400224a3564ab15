using System.Windows;
using DraneDex.Views.ViewController;
using DraneDex.Views.ViewController.Events;

namespace DraneDex.Views.LoadFamilies
{
    /// <summary>
    /// The family-loading window. It closes when a view model asks through
    /// WindowController.CloseWindow (after a family or type is opened for editing).
    /// </summary>
    public partial class LoadFamiliesWindow : Window
    {
        public LoadFamiliesWindow()
        {
            InitializeComponent();
            WindowController.CloseWindowEvent += OnCloseWindow;
            Closed += (sender, args) => WindowController.CloseWindowEvent -= OnCloseWindow;
        }

        private void OnCloseWindow(object sender, CloseWindowEventArgs args) => Close();
    }
}
