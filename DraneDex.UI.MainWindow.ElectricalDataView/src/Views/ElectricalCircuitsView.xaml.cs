/*
 * Code-behind for the circuits grid. It commits pending row edits when the grid unloads, offers a
 * command that widens the cell selection to whole columns, and scrolls each newly selected item
 * into view, logging any error.
 */
using DraneDex.Helpers.Common;
using DraneDex.Helpers.Common.Comparer;
using DraneDex.ServicePrograms.Logger;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using DraneDex.UI.MainWindow.ElectricalDataView.ViewModel;
using System.Windows.Input;

namespace DraneDex.UI.MainWindow.ElectricalDataView.Views
{
    public partial class ElectricalCircuitsView
    {
        public ElectricalCircuitsView()
        {
            InitializeComponent();
            CircuitsDataGrid.Unloaded += CircuitsDataGridOnUnloaded;
        }

        private static void CircuitsDataGridOnUnloaded(object sender, RoutedEventArgs e)
        {
            var circuitsDataGrid = (DataGrid)sender;
            // Passing true also exits edit mode, so a row still being edited is committed instead
            // of lost when the grid unloads.
            circuitsDataGrid.CommitEdit(DataGridEditingUnit.Row, true);
        }

        public ICommand SelectColumnCommand
        {
            get
            {
                // Each read of the property builds a new handler.
                var command = new CommandHandler();
                command.CanExecuteFunc = () => true;
                command.CommandAction = () =>
                {
                    // Distinct columns are read before the selection is cleared. For example,
                    // cells in rows 1 and 3 of column A and row 2 of column B give [A, B], and
                    // every row then gets cells in A and B.
                    var columns = CircuitsDataGrid.SelectedCells.Select(n => n.Column).Distinct(new ObjectComparer<DataGridColumn>()).ToList();
                    CircuitsDataGrid.SelectedCells.Clear();
                    foreach (var item in CircuitsDataGrid.Items)
                    {
                        foreach (var column in columns)
                        {
                            CircuitsDataGrid.SelectedCells.Add(new DataGridCellInfo(item, column));
                        }
                    }
                };
                return command;
            }
        }
        private void CircuitsDataGrid_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // The null check covers the grid not yet existing and a cleared selection.
                if (CircuitsDataGrid?.SelectedItem == null) return;
                CircuitsDataGrid.ScrollIntoView(CircuitsDataGrid.SelectedItem);
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
        }
    }
}
