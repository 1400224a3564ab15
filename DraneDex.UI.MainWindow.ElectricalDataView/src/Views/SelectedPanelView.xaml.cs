/*
 * Code-behind that takes a view model from ViewModelController's factory method and keeps its
 * scroll bar collapsed except while the bar is enabled.
 */
using DraneDex.UI.MainWindow.ElectricalDataView.ViewModel;
using System.Windows;
using System.Windows.Controls.Primitives;

namespace DraneDex.UI.MainWindow.ElectricalDataView.Views
{
    public partial class SelectedPanelView
    {
        public SelectedPanelView()
        {
            var viewModel = ViewModelController.CreateSelectedPanelViewModel();

            InitializeComponent();
            DataContext = viewModel;

            // The scroll bar starts collapsed until its IsEnabled first changes.
            SetScrollBarVisibility(false);
        }

        private void ScrollBar_OnIsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // e.NewValue holds the new IsEnabled value, so an enabled bar becomes visible and a
            // disabled bar collapses.
            if (sender is ScrollBar scrollBar)
                SetScrollBarVisibility((bool)e.NewValue);
        }

        private void SetScrollBarVisibility(bool visibility)
        {
            ScrollBar.Visibility = visibility ? Visibility.Visible : Visibility.Collapsed;
        }
    }
}
