/*
 * Extends the WPF ListBox so its multiple selection can be bound: each SelectionChanged event
 * writes the box's SelectedItems into BindingSelectedItems, which binds two-way by default.
 */
using System.Collections;
using System.Windows;
using System.Windows.Controls;

namespace DraneDex.Resources.View.Controls
{
    public class BindingItemsListBox : ListBox
    {
        #region Dependency properties
        public static readonly DependencyProperty BindingSelectedItemsProperty =
            DependencyProperty.Register(nameof(BindingSelectedItems), typeof(IList), typeof(BindingItemsListBox),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public IList BindingSelectedItems
        {
            get => (IList)GetValue(BindingSelectedItemsProperty);

            set => SetValue(BindingSelectedItemsProperty, value);
        }
        #endregion
        public BindingItemsListBox()
        {
            SelectionChanged += CustomControl_SelectionChanged;
        }
        private void CustomControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Values only flow out of the control; a list that a binding puts into
            // BindingSelectedItems is never applied to the box's selection. A copy is handed on, as
            // the box's own collection is one object and setting it again would not reach the binding.
            BindingSelectedItems = new ArrayList(SelectedItems);
        }
    }
}
