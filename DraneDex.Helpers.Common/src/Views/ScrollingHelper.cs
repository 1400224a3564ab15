using System.Windows.Controls;
using System.Windows.Input;

namespace DraneDex.Helpers.Views
{
    public static class ScrollingHelper
    {
        /// <summary>
        /// Scrolls the scroll viewer the wheel event was raised on, so inner controls that would
        /// swallow the wheel do not stop it.
        /// </summary>
        public static void ScrollMouseWheel(object sender, MouseWheelEventArgs e)
        {
            if (!(sender is ScrollViewer scrollViewer))
                return;
            scrollViewer.ScrollToVerticalOffset(scrollViewer.VerticalOffset - e.Delta);
            e.Handled = true;
        }
    }
}
