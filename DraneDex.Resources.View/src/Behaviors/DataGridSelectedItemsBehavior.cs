/*
 * Attaches a SelectedItems list to a DataGrid. When the attached property first changes, the
 * grid's selection is seeded from the list. A handler is then kept in a private attached property
 * and subscribed to SelectedCellsChanged, so each later cell-selection change writes the grid's
 * SelectedItems back into the attached property.
 */
using DraneDex.ServicePrograms.Logger;
using System;
using System.Collections;
using System.Windows;
using System.Windows.Controls;

namespace DraneDex.Resources.View.Behaviors
{
    public class DataGridSelectedItemsBehavior
    {
        #region Attached properties

        public static IList GetSelectedItems(DependencyObject dependencyObject) => (IList)dependencyObject.GetValue(SelectedItemsProperty);

        public static void SetSelectedItems(DependencyObject dependencyObject, IList value) => dependencyObject.SetValue(SelectedItemsProperty, value);

        public static readonly DependencyProperty SelectedItemsProperty =
            DependencyProperty.RegisterAttached("SelectedItems", typeof(IList), typeof(DataGridSelectedItemsBehavior),
                new UIPropertyMetadata(null, OnSelectedCellsChanged));

        private static SelectedCellsChangedEventHandler GetSelectionChangedHandler(DependencyObject dependencyObject)
        {
            Logger.Debug("GetSelectionChangedHandler");
            return (SelectedCellsChangedEventHandler)dependencyObject.GetValue(SelectionChangedHandlerProperty);
        }

        private static void SetSelectionChangedHandler(DependencyObject dependencyObject, SelectedCellsChangedEventHandler value) => dependencyObject.SetValue(SelectionChangedHandlerProperty, value);

        /// <summary>
        /// Stored per grid, this property keeps the delegate and also marks the grid as already
        /// wired.
        /// </summary>
        private static readonly DependencyProperty SelectionChangedHandlerProperty =
            DependencyProperty.RegisterAttached("SelectedCellsChangedEventHandler", typeof(SelectedCellsChangedEventHandler), typeof(DataGridSelectedItemsBehavior), new UIPropertyMetadata(null));

        private static void OnSelectedCellsChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs args)
        {
            // A stored handler means this grid is already wired. Without this check, the handler's
            // own SetSelectedItems call would re-enter here and subscribe another copy on every
            // change.
            if (GetSelectionChangedHandler(dependencyObject) != null)
                return;

            if (!(dependencyObject is DataGrid dataGrid))
                return;

            SelectedCellsChangedEventHandler selectionChangedHandler = null;
            var list = GetSelectedItems(dependencyObject);
            // Seeding adds each bound item to the grid's selection. Nothing is written back during
            // seeding, because the handler is created and subscribed only afterwards.
            foreach (var selectedItem in list)
                dataGrid.SelectedItems.Add(selectedItem);

                // Create a handler that sets the property when the SelectedItems changes
                selectionChangedHandler = (sender, e) =>
                {
                    // This writes the grid's own SelectedItems collection, so after the first
                    // change the attached property holds that collection instead of the list the
                    // caller bound.
                    SetSelectedItems(dependencyObject, dataGrid.SelectedItems);
                };

                // Store it to prevent it from being GC'd
                SetSelectionChangedHandler(dependencyObject, selectionChangedHandler);

            // Start listening for changes in the SelectedItems collection
            dataGrid.SelectedCellsChanged += GetSelectionChangedHandler(dependencyObject);
        }

        #endregion
    }
}
