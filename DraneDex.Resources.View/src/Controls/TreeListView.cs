/*
 * Defines a TreeView that carries a GridViewColumnCollection for its header and rows, plus a flag
 * for column reordering. The static constructor registers both properties. It also overrides the
 * default style key with TreeListView, so the control looks for a style keyed on this type instead
 * of the one for TreeView.
 */
using System.Windows;
using System.Windows.Controls;

namespace DraneDex.Resources.View.Controls
{        /// <summary>
    /// A TreeView based control that allows the user to present their data in columns
    /// </summary>
    public class TreeListView : TreeView
    {
        public static readonly DependencyProperty AllowsColumnReorderProperty;
        public static readonly DependencyProperty ColumnsProperty;

        static TreeListView()
        {
            AllowsColumnReorderProperty = DependencyProperty.Register("AllowsColumnReorder", typeof(bool), typeof(TreeListView), new UIPropertyMetadata(false));
            ColumnsProperty = DependencyProperty.Register("Columns", typeof(GridViewColumnCollection), typeof(TreeListView), new UIPropertyMetadata(null));
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(TreeListView), new FrameworkPropertyMetadata(typeof(TreeListView)));
        }

        public TreeListView()
        {
            // The collection is created per instance because a collection given as the
            // registration default would be shared by every TreeListView.
            Columns = new GridViewColumnCollection();
        }

        /// <summary>
        /// Gets/sets the columns that should appear in the TreeListView when building its header
        /// </summary>
        public GridViewColumnCollection Columns
        {
            get => (GridViewColumnCollection)GetValue(ColumnsProperty);
            set => SetValue(ColumnsProperty, value);
        }

        /// <summary>
        /// Gets/sets whether the tree allows the user to reorder the columns
        /// </summary>
        public bool AllowsColumnReorder
        {
            get => (bool)GetValue(AllowsColumnReorderProperty);
            set => SetValue(AllowsColumnReorderProperty, value);
        }
    }
}
