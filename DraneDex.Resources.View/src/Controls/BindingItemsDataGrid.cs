/*
 * Extends the WPF DataGrid so its selection can be bound. Each row-selection change writes the
 * grid's SelectedItems (a copy) into BindingSelectedItems. Each cell-selection change writes a list of the
 * distinct row items behind the selected cells into SelectedCellsItems. Both properties bind
 * two-way by default, but values only flow out of the grid: nothing here reads them back into the
 * selection.
 */
using DraneDex.Helpers.Common.Comparer;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace DraneDex.Resources.View.Controls
{
    public class BindingItemsDataGrid : DataGrid
    {
        #region Dependency properties
        public static readonly DependencyProperty BindingSelectedItemsProperty =
            DependencyProperty.Register(nameof(BindingSelectedItems), typeof(IList), typeof(BindingItemsDataGrid),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public static readonly DependencyProperty SelectedCellsItemsProperty =
            DependencyProperty.Register(nameof(SelectedCellsItems), typeof(IList), typeof(BindingItemsDataGrid),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public IList BindingSelectedItems
        {
            get => (IList)GetValue(BindingSelectedItemsProperty);

            set => SetValue(BindingSelectedItemsProperty, value);
        }

        public IList SelectedCellsItems
        {
            get => (IList)GetValue(SelectedCellsItemsProperty);

            set => SetValue(SelectedCellsItemsProperty, value);
        }
        #endregion

        public BindingItemsDataGrid()
        {
            SelectionChanged += CustomControl_SelectionChanged;
            SelectedCellsChanged += CustomControl_SelectedCellsChanged;
        }

        private void CustomControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Runs after every row-selection change and hands a copy of the grid's SelectedItems
            // to the bound property: the grid's own collection is one object, and setting it
            // again would not reach the binding.
            BindingSelectedItems = new ArrayList(SelectedItems);
        }

        private void CustomControl_SelectedCellsChanged(object sender, SelectedCellsChangedEventArgs e)
        {
            // Several selected cells in one row share one item, and Distinct (using
            // ObjectComparer's equality) drops the repeats. For example, three cells in one row
            // and one cell in another give two items. ToList builds a new list on every change.
            SelectedCellsItems = SelectedCells
                .Select(cell => cell.Item)
                .Distinct(new ObjectComparer())
                .ToList();
        }
    }
}
