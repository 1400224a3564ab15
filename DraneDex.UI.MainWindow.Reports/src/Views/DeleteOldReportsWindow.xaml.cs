/*
 * Loads its XAML, then has WindowHelper position and size the window with a factor of 0.9 for both
 * dimensions.
 */
using System.Windows;
using DraneDex.Helpers.Views;

namespace DraneDex.UI.MainWindow.Reports.Views
{
    /// <summary>
    /// Interaction logic for DeleteOldReportsWindow.xaml
    /// </summary>
    public partial class DeleteOldReportsWindow : Window
    {
        public DeleteOldReportsWindow()
        {
            InitializeComponent();
            WindowHelper.SetPositionAndSizes(this, 0.9, 0.9);
        }
    }
}
