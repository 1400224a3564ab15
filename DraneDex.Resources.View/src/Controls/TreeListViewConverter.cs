/*
 * Converts an element into a left indentation by counting the TreeViewItem elements from it up
 * through its visual-tree parents. The result is Indentation times that count minus one.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace DraneDex.Resources.View.Controls
{        
    public class TreeListViewConverter : IValueConverter
    {
        public const double Indentation = 20.0;

        public object Convert(object value,
                              Type targetType,
                              object parameter,
                              CultureInfo culture)
        {
            if (value == null)
                return null;

            // Only double targets and DependencyObject sources are accepted; anything else throws
            // NotSupportedException.
            if (targetType != typeof(double) || !(value is DependencyObject item))
                throw new NotSupportedException(
                    string.Format("Cannot convert from <{0}> to <{1}> using <TreeListViewConverter>.",
                                  value.GetType(),
                                  targetType)
                                               );

            // The count starts at -1 because the element itself counts if it is a TreeViewItem. So
            // a top-level item gives 0, its child gives 20, and a grandchild gives 40. An element
            // with no TreeViewItem at or above it gives -20.
            var level = -1;
            while (item != null)
            {
                if (item is TreeViewItem)
                    level++;

                item = VisualTreeHelper.GetParent(item);
            }

            return Indentation * level;
        }

        /// <summary>
        /// An indentation cannot be mapped back to an element, so reverse binding always throws.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException("This method is not supported.");
        }
    }
}
